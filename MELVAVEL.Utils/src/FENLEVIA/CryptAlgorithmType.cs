/*
 * Declares an internal enum with three kinds, Standard, Registration and Activation, valued 0 to
 * 2.
 */
using System.Security.Cryptography;

namespace FENLEVIA
{
    enum CryptAlgorithmType
    {
        Standard,
        Registration,
        Activation
    }
}
