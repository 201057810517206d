using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace DryCleanApp.Tests
{
    [Collection("App")]
    public class AppStartTests
    {
        /// <summary>
        /// The styles FontSizes reads. Each must be in the application resources and have exactly
        /// one FontSize setter, or the Assert or Single fails.
        /// </summary>
        static readonly string[] StyleKeys = { "TutorialLabel", "TitleLabel", "TutorialButton", "NotificationLaundryLabel", "NotificationTitle", "NotificationBody", "NotificationDate" };

        static Laundry Shop(int index, bool deleted = false)
        {
            var shop = StandIns.Server.Laundries[index];
            return new Laundry { UID = shop.Uid, Name = shop.Name, HostWS = shop.HostWS, Username = shop.Username, Password = shop.Password, QrCode = string.Empty, Deleted = deleted };
        }

        /// <summary>
        /// Replaces the saved list on the main thread. The list page only picks it up when it next
        /// loads.
        /// </summary>
        static void Seed(AppRun run, params Laundry[] laundries) => run.Main(() => LaundriesUtils.SaveLaundries(laundries.ToList()));

        /// <summary>
        /// Every tile's BindingContext is a Laundry, the add tile included. The add tile comes
        /// last, with an empty Name and the image "add_laundry".
        /// </summary>
        static List<Laundry> Tiles(AppRun run) => run.Find<SwipeView>().Select(tile => (Laundry)tile.BindingContext).ToList();

        static Button TutorialButton(AppRun run, string image)
        {
            // Gives null when no button shows that image, which the tutorial test uses to tell
            // which buttons a page has. It throws if two buttons match.
            return run.Find<Button>(b => b.ImageSource is FileImageSource f && f.File == image).SingleOrDefault();
        }

        [Fact]
        public void FirstStartShowsTutorialOverTheListUntilItsBoxIsTicked()
        {
            using var run = new AppRun(firstStart: true);
            run.Launch();
            Assert.IsType<TutorialPage>(run.Top);
            Assert.Contains("Welcome", run.Screen);

            var carousel = run.Find<CarouselView>().Single();
            // Position 4 is the last of the five tutorial pages.
            run.Main(() => carousel.Position = 4);
            Assert.Contains("You are ready to start!", run.Screen);
            run.Main(() => run.Find<CheckBox>().Single().IsChecked = true);
            // The IsVisible filter leaves the one home button on screen, so Single does not see
            // the buttons of the other pages.
            run.Tap(run.Find<Button>(b => b.IsVisible && b.ImageSource is FileImageSource f && f.File == "ic_home_white").Single());
            Assert.IsType<LoginPage>(run.Top);
            Assert.Contains("Notifications", run.Screen);

            // The ticked box was kept, so the second launch skips the tutorial.
            run.Launch();
            Assert.IsType<LoginPage>(run.Top);
        }

        [Theory]
        [InlineData]
        [InlineData("key_flag", "2")]
        [InlineData("key_flag", "0", "key_uidlav", "5D4C3B2A-1F0E-4D9C-8B7A-695847362514")] // a deleted laundry's portal does not open
        public void PlainStartShowsTheMenuAndTheLaundryList(params string[] extras)
        {
            using var run = new AppRun();
            // The only saved laundry is deleted, so the list must end up with no laundry tile in
            // every case.
            Seed(run, Shop(2, deleted: true));
            run.Launch(extras);
            Assert.IsType<LoginPage>(run.Top);
            Assert.Empty(run.Platform.ModalStack);
            Assert.Equal(new[] { "Home", "Notifications", "Tutorial" }, run.Main(() => HostPlatform.Elements(run.Menu).OfType<Label>().Select(l => l.Text).ToList()));
            // The deleted laundry gets no tile, which leaves only the add tile.
            Assert.Equal("add_laundry", Assert.Single(Tiles(run)).Image);
        }

        [Fact]
        public void TutorialFromTheMenuShowsItsPagesClosesAndGoesHomeToTheList()
        {
            using var run = new AppRun();
            run.Launch();
            run.Pick("Notifications");
            run.Pick("Tutorial");
            Assert.IsType<TutorialPage>(Assert.Single(run.Platform.ModalStack));
            var carousel = run.Find<CarouselView>().Single();
            var texts = new[] { "Welcome", "Tap the + tile and scan", "Swipe a laundry's tile", "Tap a laundry to open its page", "You are ready to start!" };
            // The close button shows on pages 0 to 3, and only the last page shows the home button
            // instead.
            for (int page = 0; page < texts.Length; page++)
            {
                run.Main(() => carousel.Position = page);
                Assert.Contains(texts[page], run.Screen);
                Assert.Equal(page < 4, TutorialButton(run, "ic_close") != null);
                Assert.Equal(page == 4, TutorialButton(run, "ic_home_white") != null);
            }
            Assert.True(run.Find<CheckBox>().Single().IsChecked); // already dismissed at start
            run.Tap(TutorialButton(run, "ic_home_white"));
            var list = Assert.IsType<LoginPage>(run.Top);

            // Opened again and closed with the close button, the tutorial pops its modal and
            // returns to the same LoginPage instance, without making a new one.
            run.Pick("Tutorial");
            run.Tap(TutorialButton(run, "ic_close"));
            Assert.Same(list, run.Top);
            Assert.Empty(run.Platform.ModalStack);
        }

        [Fact]
        public void MenuEntryShowsItsPageAsTheDetail()
        {
            using var run = new AppRun();
            run.Launch();
            var main = (MainPage)run.Platform.Application.MainPage;
            // The flyout is opened first, so the pick can be seen closing it.
            run.Main(() => main.IsPresented = true);
            run.Pick("Notifications");
            Assert.IsType<NotificationsListPage>(run.Top);
            Assert.Same(run.Top, run.Main(() => ((NavigationPage)main.Detail).RootPage));
            Assert.False(run.Main(() => main.IsPresented));
            // The pick leaves no selected item in the menu.
            Assert.Null(run.Main(() => run.Menu.SelectedItem));

            run.Pick("Home");
            Assert.IsType<LoginPage>(run.Top);
        }

        [Fact]
        public void ListShowsTheRegisteredLaundriesThenTheAddTileAndReloadsWhenShownAgain()
        {
            using var run = new AppRun();
            Seed(run, Shop(0), Shop(2, deleted: true));
            run.Launch();
            // The deleted Shop(2) is left out, and the empty name belongs to the add tile.
            Assert.Equal(new[] { Shop(0).Name, "" }, Tiles(run).Select(l => l.Name));
            Assert.Equal("add_laundry", Tiles(run).Last().Image);

            run.Pick("Tutorial");
            // The new list is saved while the tutorial covers the page. Closing the tutorial shows
            // the page again and makes it reload, with Shop(1) after Shop(0) in saved order.
            Seed(run, Shop(0), Shop(2, deleted: true), Shop(1));
            run.Tap(TutorialButton(run, "ic_close"));
            Assert.Equal(new[] { Shop(0).Name, Shop(1).Name, "" }, Tiles(run).Select(l => l.Name));
        }

        [Fact]
        public void AddTileAsksForTheCameraAndOpensThePageBeforeTheScan()
        {
            using var run = new AppRun();
            run.Launch();
            // With no laundry saved, the only tile is the add tile.
            run.Tap(run.Find<SwipeView>().Single());
            // Polls, because the page opens only after the camera request is answered.
            run.WaitFor(() => run.Top is BeforeScanPage, "the page before the scan");
            Assert.Contains("android.permission.CAMERA", Android.App.Application.GrantedPermissions);
        }

        [Fact]
        public void PreferencesShareOneStoreThatOutlivesARestart()
        {
            using var run = new AppRun();
            run.Launch();
            var prefs = DependencyService.Get<IPreferencesService>();
            prefs.SaveString("name", "Bianca");
            prefs.SaveBool("flag", true);
            // The value is a run of text and @ signs, read back below both as an array and as a
            // plain string.
            prefs.SaveStringArray("list", "a@@@@@@b@@@");

            run.Launch();
            prefs = DependencyService.Get<IPreferencesService>();
            Assert.Equal("Bianca", prefs.LoadString("name"));
            Assert.True(prefs.LoadBool("flag"));
            // LoadArray drops the empty pieces around the @ runs, so "a@@@@@@b@@@" gives only a
            // and b, while LoadString returns the stored text unchanged.
            Assert.Equal(new[] { "a", "b" }, prefs.LoadArray("list"));
            Assert.Equal("a@@@@@@b@@@", prefs.LoadString("list"));
            // A missing key gives an empty string and false, and an empty array below.
            Assert.Equal((string.Empty, false), (prefs.LoadString("other"), prefs.LoadBool("other")));
            Assert.Empty(prefs.LoadArray("other"));
            // The store is written to shared_prefs/SETTINGS.xml in the data directory, which is
            // why it outlives the relaunch.
            Assert.Contains("Bianca", File.ReadAllText(Path.Combine(Android.App.Application.DataDirectory, "shared_prefs", "SETTINGS.xml")));
        }

        [Fact]
        public void ToastShowsTheText()
        {
            using var run = new AppRun();
            run.Launch();
            DependencyService.Get<IToastMessage>().Show("Laundry added");
            Assert.Equal("Laundry added", Toast.Shown.Last());
        }

        /// <summary>
        /// Sets the static display, launches a fresh run so the styles are built for that display,
        /// and reads each style's FontSize.
        /// </summary>
        static Dictionary<string, double> FontSizes(DisplayInfo display)
        {
            DeviceDisplay.MainDisplayInfo = display;
            try
            {
                using var run = new AppRun();
                run.Launch();
                return run.Main(() => StyleKeys.ToDictionary(key => key, key =>
                {
                    Assert.True(Application.Current.Resources.TryGetValue(key, out var style), key);
                    return (double)((Style)style).Setters.Single(s => s.Property.PropertyName == "FontSize").Value;
                }));
            }
            finally
            {
                // Restores the display the other tests expect (1080x2340, density 2.75), even when
                // an assertion failed.
                DeviceDisplay.MainDisplayInfo = new DisplayInfo(1080, 2340, 2.75, DisplayOrientation.Portrait);
            }
        }

        [Fact]
        public void SmallDisplayGetsSmallerFontsForEveryStyle()
        {
            var small = FontSizes(new DisplayInfo(720, 1280, 2, DisplayOrientation.Portrait));
            var general = FontSizes(new DisplayInfo(1080, 2340, 2.75, DisplayOrientation.Portrait));
            // Every style must be strictly smaller on the 720x1280 display than on the general
            // one.
            Assert.All(StyleKeys, key => Assert.True(small[key] < general[key], key + ": " + small[key] + " vs " + general[key]));
        }
    }
}
