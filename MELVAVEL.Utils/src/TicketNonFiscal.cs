/*
 * Numbers three non-fiscal ticket kinds from 1, so the default value 0 is unnamed.
 */
namespace MELVAVEL.Utils
{
    public enum TicketNonFiscal
    {
        Lots = 1,
        Garments = 2,
        Additional = 3,
    }
}
