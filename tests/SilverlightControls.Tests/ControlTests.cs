/*
 * Drives the page's custom controls through simulated mouse input and checks what they show. The
 * menu button swaps its image for each mouse state and raises its click on press. The volume
 * slider turns its vertical offset into a position from 0 to 1 and stays within its track. The
 * timer formats two counts of seconds. Each test starts a fresh App first.
 */
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Xunit;

namespace SilverlightControls.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// The button shows its state only by swapping the Source of its child image, so the test
        /// reads that image's URI to tell which state is shown.
        /// </summary>
        private static string ButtonImage()
        {
            return ((BitmapImage)((Image)PluginHost.Find("btnMenu.image")).Source).UriSource.OriginalString;
        }

        [Fact]
        public void ImageButtonShowsItsStatesAndClicksOnPress()
        {
            PageTests.Start();
            ButtonUserControl button = (ButtonUserControl)PluginHost.Find("btnMenu");
            int clicks = 0;
            button.OnClick += delegate { clicks++; };
            Assert.Equal("res/menu.png", ButtonImage());
            PluginHost.Mouse("btnMenu.image", "enter", 0, 0);
            Assert.Equal("res/menu_over.png", ButtonImage());
            // OnClick fires on the press itself, not on release, so the count is already 1 before
            // the up event.
            PluginHost.Mouse("btnMenu.image", "down", 0, 0);
            Assert.Equal("res/menu_pushed.png", ButtonImage());
            Assert.Equal(1, clicks);
            PluginHost.Mouse("btnMenu.image", "up", 0, 0);
            Assert.Equal("res/menu_over.png", ButtonImage());
            PluginHost.Mouse("btnMenu.image", "leave", 0, 0);
            Assert.Equal("res/menu.png", ButtonImage());

            // Once disabled, the button shows its disabled image and ignores every mouse event, so
            // the count stays at 1.
            button.IsEnabled = false;
            Assert.Equal("res/menu_disabled.png", ButtonImage());
            PluginHost.Mouse("btnMenu.image", "enter", 0, 0);
            PluginHost.Mouse("btnMenu.image", "down", 0, 0);
            PluginHost.Mouse("btnMenu.image", "up", 0, 0);
            Assert.Equal("res/menu_disabled.png", ButtonImage());
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void VolumeSliderDragsWithinItsTrack()
        {
            PageTests.Start();
            VolumeUserControl volume = (VolumeUserControl)PluginHost.Find("volume");
            Image slider = (Image)PluginHost.Find("imgSlider");
            int drags = 0;
            volume.OnDragged += delegate { drags++; };
            // The background is 20 by 100 pixels and the slider 10 by 10: a track of 90.
            Assert.Equal(0.5, volume.Position);
            // The slider is centred across: (20 - 10) / 2 = 5. Its top is (1 - Position) * 90, so
            // 0.5 gives 45.
            Assert.Equal(5.0, slider.GetValue(Canvas.LeftProperty));
            Assert.Equal(45.0, slider.GetValue(Canvas.TopProperty));

            PluginHost.Mouse("imgSlider", "down", 0, 0);
            // Dragging up 18 pixels from 45 gives a top of 27 and a position of 1 - 27 / 90 = 0.7.
            PluginHost.Mouse("imgSlider", "move", 0, -18);
            Assert.Equal(27.0, (double)slider.GetValue(Canvas.TopProperty));
            Assert.Equal(0.7, volume.Position, 6);
            // Dragged far past either end, the slider stops at the track ends: a top of 0 gives
            // 1.0 and a top of 90 gives 0.0.
            PluginHost.Mouse("imgSlider", "move", 0, -100);
            Assert.Equal(1.0, volume.Position);
            PluginHost.Mouse("imgSlider", "move", 0, 500);
            Assert.Equal(90.0, slider.GetValue(Canvas.TopProperty));
            Assert.Equal(0.0, volume.Position);
            PluginHost.Mouse("imgSlider", "up", 0, 500);
            // After release, moves no longer drag: only the three moves made while pressed raised
            // OnDragged, and the position stays at 0.
            PluginHost.Mouse("imgSlider", "move", 0, 0);
            Assert.Equal(3, drags);
            Assert.Equal(0.0, volume.Position);
            Assert.Equal(5.0, slider.GetValue(Canvas.LeftProperty));

            // Setting Position from code places the slider by the same rule, a top of 27 for 0.7.
            volume.Position = 0.7;
            Assert.Equal(27.0, (double)slider.GetValue(Canvas.TopProperty), 6);
        }

        [Fact]
        public void TimerShowsMinutesAndSeconds()
        {
            PageTests.Start();
            ((TimerUserControl)PluginHost.Find("timer")).SetTime(3725, 65);
            Assert.Equal("62:05/01:05", ((Label)PluginHost.Find("lblText")).Content);
        }
    }
}
