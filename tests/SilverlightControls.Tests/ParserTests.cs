/*
 * Checks the reader for semicolon-separated presentation object records that begin with "fb". It
 * covers the field order for buttons and their actions, and the fallback to a plain
 * PresentationObject for other types. It also covers the exceptions raised on bad text, button
 * timing and scaling, and the seven-value zoom and pan record.
 */
using System;
using System.Windows;
using Xunit;

namespace SilverlightControls.Tests
{
    public class ParserTests
    {
        [Fact]
        public void ParseReadsAButtonAndItsActions()
        {
            // Fields after "fb" are read in order as id, type, pausedGraphic, Pause, X, Y, Width,
            // Height, Duration and action, followed by the action's own fields. Flags are 0 or 1,
            // and type 0 is a button.
            ButtonObject url = (ButtonObject)PresentationObject.Parse("fb;7;0;1;0;10;20;100;50;5;0;http://localhost/");
            Assert.Equal(7, url.Id);
            Assert.Equal(POType.Button, url.Type);
            Assert.True(url.pausedGraphic);
            Assert.False(url.Pause);
            Assert.Equal(new int[] { 10, 20, 100, 50, 5 }, new int[] { url.X, url.Y, url.Width, url.Height, url.Duration });
            Assert.Equal(POAction.Url, url.Action);
            Assert.Equal("http://localhost/", url.Url);

            // A script action takes the rest of the line as its code, so its semicolons stay part
            // of it rather than splitting fields.
            ButtonObject script = (ButtonObject)PresentationObject.Parse("fb;7;0;0;1;0;0;1;1;1;1;a();b()");
            Assert.True(script.Pause);
            Assert.Equal(POAction.JScript, script.Action);
            Assert.Equal("a();b()", script.JScript);

            foreach (POAction action in new POAction[] { POAction.GotoFrame, POAction.GotoMarker, POAction.GotoObject })
            {
                // The three jump actions share one layout: a target number, then a 0 or 1 flag for
                // playing after the jump.
                ButtonObject jump = (ButtonObject)PresentationObject.Parse("fb;7;0;0;1;0;0;1;1;1;" + (int)action + ";42;1");
                Assert.Equal(action, jump.Action);
                Assert.Equal(42, jump.JumpTo);
                Assert.True(jump.PlayAfter);
            }
        }

        [Fact]
        public void ParseReadsOtherTypesAsPlainObjects()
        {
            // A type other than a button yields a base PresentationObject, and three fields after
            // "fb" are enough for it.
            PresentationObject other = PresentationObject.Parse("fb;8;1;0");
            Assert.IsType<PresentationObject>(other);
            Assert.Equal(8, other.Id);
            Assert.Equal((POType)1, other.Type);
            Assert.False(other.pausedGraphic);
            Assert.True(other.Pause);
        }

        [Fact]
        public void GetIdReadsTheIdAndBadTextThrows()
        {
            Assert.Equal(12, PresentationObject.GetId("fb;12;1;0"));
            // Assert.Throws matches the exact type. GetId on an empty id or on a record with no id
            // field, a wrong prefix and too few fields all throw a plain Exception, while Parse
            // with an empty id throws FormatException instead.
            Assert.Throws<Exception>(() => PresentationObject.GetId("fb;;1;0"));
            Assert.Throws<Exception>(() => PresentationObject.GetId("fb"));
            Assert.Throws<Exception>(() => PresentationObject.Parse("xx;1;0;0"));
            Assert.Throws<Exception>(() => PresentationObject.Parse("fb;1"));
            Assert.Throws<FormatException>(() => PresentationObject.Parse("fb;;1;0"));
        }

        [Fact]
        public void ButtonIsVisibleInItsSpanAndScalesEachAxis()
        {
            ButtonObject button = (ButtonObject)PresentationObject.Parse("fb;7;0;0;1;10;20;100;50;5;0;u");
            // With a start of 10 and a duration of 5, the button is visible from 10 to 15 with
            // both ends included.
            button.time = 10;
            Assert.True(button.IsVisible(10));
            Assert.True(button.IsVisible(15));
            Assert.False(button.IsVisible(9.9));
            Assert.False(button.IsVisible(15.1));

            // Scale multiplies X and Width by the width ratio and Y and Height by the height
            // ratio, working from the current values. Halving the width turns 10 and 100 into 5
            // and 50. The second call then halves only the height, turning 20 and 50 into 10 and
            // 25.
            button.Scale(new Size(640, 480), new Size(320, 480));
            Assert.Equal(new int[] { 5, 20, 50, 50 }, new int[] { button.X, button.Y, button.Width, button.Height });
            button.Scale(new Size(640, 480), new Size(640, 240));
            Assert.Equal(new int[] { 5, 10, 50, 25 }, new int[] { button.X, button.Y, button.Width, button.Height });
        }

        [Fact]
        public void ZoomPanInfoReadsSevenValues()
        {
            // Values are read in order as frame, x, y, width, height, sx and sy, and Size is width
            // by height.
            AutoscrollZoomPanInfo info = new AutoscrollZoomPanInfo(new int[] { 1, 2, 3, 4, 5, 6, 0 });
            Assert.Equal(new int[] { 1, 2, 3, 4, 5, 6, 0 }, new int[] { info.frame, info.x, info.y, info.width, info.height, info.sx, info.sy });
            Assert.True(info.HasZoomPan);
            Assert.True(info.HasAutoscroll);
            Assert.Equal(new Size(4, 5), info.Size);

            // With the last three values at zero, neither zoom-pan nor autoscroll is reported,
            // while the first record reports both.
            info = new AutoscrollZoomPanInfo(new int[] { 1, 2, 3, 4, 0, 0, 0 });
            Assert.False(info.HasZoomPan);
            Assert.False(info.HasAutoscroll);
        }
    }
}
