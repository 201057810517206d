using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DryCleanApp.Tests
{
    [Collection("App")]
    public class AppStartTests
    {
        [Fact]
        public void FirstStartShowsTutorialOverTheListUntilItsBoxIsTicked()
        {
            using var run = new AppRun(firstStart: true);
            run.Launch();
            Assert.IsType<TutorialPage>(run.Top);
            Assert.Contains("Welcome", run.Screen);

            var carousel = run.Find<CarouselView>().Single();
            run.Main(() => carousel.Position = 4);
            Assert.Contains("You are ready to start!", run.Screen);
            run.Main(() => run.Find<CheckBox>().Single().IsChecked = true);
            run.Tap(run.Find<Button>(b => b.IsVisible && b.ImageSource is FileImageSource f && f.File == "ic_home_white").Single());
            Assert.IsType<LoginPage>(run.Top);
            Assert.Contains("Notifications", run.Screen);

            run.Launch();
            Assert.IsType<LoginPage>(run.Top);
        }
    }
}
