/*
 * Vertical slider whose offset inside a background image is read as a level from 0 to 1, with the
 * top at 1 and the bottom at 0. Loaded measures both images, centres the slider horizontally and
 * sets the level to 0.5; Position depends on those measured sizes, so it is only meaningful after
 * load. A press captures the mouse, each move shifts the slider by the vertical delta and raises
 * OnDragged, and release ends capture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace SilverlightControls
{
    public partial class VolumeUserControl : UserControl
    {
        // 拖动坐标
        private bool isMouseCaptured;
        private double mouseVerticalPosition;
        private double mouseHorizontalPosition;

        // 音量滑块
        private Size sliderSize;
        private Size bgSize;

        public VolumeUserControl()
        {
            InitializeComponent();
        }

        public new bool Visible {
            get {
                return Visibility == Visibility.Visible;
            }

            set {
                Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        // 初始化音量条坐标
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Sizes come from the bitmaps' pixel dimensions, not the layout size, so both sources
            // must be BitmapSources, since GetPixelSize casts them.
            bgSize = GetPixelSize(imgBg);
            sliderSize = GetPixelSize(imgSlider);
            imgSlider.SetValue(Canvas.LeftProperty, (imgBg.Width - sliderSize.Width) * 0.5);
            Position = 0.5;
        }
        private Size GetPixelSize(Image img)
        {
            BitmapSource bitmap = (BitmapSource)img.Source;
            return new Size(bitmap.PixelWidth, bitmap.PixelHeight);
        }

        private void Image_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        #region Slider Events

        private void imgSlider_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UIElement element = sender as UIElement;
            if (element != null)
            {
                mouseVerticalPosition = e.GetPosition(null).Y;
                mouseHorizontalPosition = e.GetPosition(null).X;
                isMouseCaptured = true;
                // Capture keeps move and up events coming to the slider even when the pointer
                // leaves it during a drag.
                element.CaptureMouse();
            }
            e.Handled = true;
        }

        private void imgSlider_MouseMove(object sender, MouseEventArgs e)
        {
            UIElement element = sender as UIElement;
            if (element != null && isMouseCaptured)
            {
                // 获取当前X/Y坐标
                double mouseY = e.GetPosition(null).Y - mouseVerticalPosition;

                // 计算按钮X/Y坐标
                // Only Top changes; Left stays where Loaded centred it.
                double buttonY = mouseY + (double)element.GetValue(Canvas.TopProperty);
                double minY = 0;
                // Top is clamped to the range 0 to maxY so the slider stays inside the background.
                // For example, a 100 px background and a 10 px slider give a maxY of 90.
                double maxY = bgSize.Height - sliderSize.Height;

                if (buttonY < minY)
                {
                    buttonY = minY;
                }
                else if (buttonY > maxY)
                {
                    buttonY = maxY;
                }
                element.SetValue(Canvas.TopProperty, buttonY);

                // Update the current mouse position
                mouseVerticalPosition = e.GetPosition(null).Y;
                mouseHorizontalPosition = e.GetPosition(null).X;

                if (OnDragged != null)
                {
                    // Raised on each move event during a drag, even when clamping left Top
                    // unchanged, and passes null event args.
                    OnDragged(this, null);
                }
            }
        }

        private void imgSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UIElement element = sender as UIElement;
            if (element != null)
            {
                isMouseCaptured = false;
                element.ReleaseMouseCapture();
                // The -1 values mark that no drag is in progress, but the move handler checks only
                // isMouseCaptured.
                mouseVerticalPosition = -1;
                mouseHorizontalPosition = -1;
            }
        }
        #endregion

        // 音量值
        public double Position {
            get {
                double cur = (double)imgSlider.GetValue(Canvas.TopProperty);
                // With maxY 90, a Top of 30 gives 30/90 = 0.333, which is inverted to 0.667
                // because the top of the track is the highest level.
                double fPos = cur / (bgSize.Height - sliderSize.Height);

                fPos = 1 - fPos;
                if (fPos < 0)
                {
                    fPos = 0;
                }
                else if (fPos > 1)
                {
                    fPos = 1;
                }
                return fPos;
            }
            set {
                double pos = value;
                if (pos < 0)
                {
                    pos = 0;
                }
                else if (pos > 1)
                {
                    pos = 1;
                }
                // This is the inverse of the getter: 0.5 with maxY 90 puts Top at 45. Values
                // outside 0 to 1 are clamped first, and setting Position does not raise OnDragged.
                double cur = (bgSize.Height - sliderSize.Height) * (1 - pos);
                imgSlider.SetValue(Canvas.TopProperty, cur);
            }
        }

        public event EventHandler<EventArgs> OnDragged;
    }
}
