using System;

namespace DryCleanApp
{
    /// <summary>
    /// Plain data for one flyout menu entry; TargetType starts as this class's own type until a
    /// caller assigns another.
    /// </summary>
    public class MainPageFlyoutMenuItem
    {
        public MainPageFlyoutMenuItem()
        {
            TargetType = typeof(MainPageFlyoutMenuItem);
        }
        public int Id { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public bool ButtonVisible { get; set; }
        public bool Notification { get; set; }
        public Type TargetType { get; set; }
    }
}
