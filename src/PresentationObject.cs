/*
 * Turns semicolon-separated protocol lines that start with "fb" into presentation objects. Parse
 * splits the text and reads the type from field 2. It builds a ButtonObject for buttons and a
 * plain PresentationObject for any other type. Fields 1 to 3 (id, type, paused-graphic flag) are
 * shared, and ButtonObject continues from field 4. A ButtonObject can later be rescaled to the
 * video size and tested for visibility at a player position.
 */
using System;
using System.Windows;
using System.Windows.Shapes;

namespace SilverlightControls
{
    public class PresentationObject
    {
        private POType type;
        private int id;
        protected Rectangle rectangle;
        /// <summary>
        /// Start position compared with the player position in ButtonObject.IsVisible; the
        /// constructors never set it.
        /// </summary>
        public double time;
        /// <summary>
        /// Replaced in the constructor by field 3, which becomes true only for values greater than
        /// zero.
        /// </summary>
        public bool pausedGraphic = true;

        public POType Type
        {
            get { return type; }
        }

        public Rectangle Rectangle
        {
            get { return rectangle; }
            set
            {
                rectangle = value;
                // Tagging the shape with this object lets code holding only the Rectangle get back
                // to its data; assigning null throws NullReferenceException here.
                rectangle.Tag = this;
            }
        }

        public int Id
        {
            get { return id; }
        }

        /// <summary>
        /// Base objects always report true; ButtonObject overrides this with its parsed flag.
        /// </summary>
        public virtual bool Pause
        {
            get { return true; }
        }

        public PresentationObject(string[] ss)
        {
            // Field 0 is the "fb" marker and is skipped, so "fb;7;...;0" gives id 7 and
            // pausedGraphic false.
            int i = 1;
            id = int.Parse(ss[i++]);
            type = (POType)int.Parse(ss[i++]);
            pausedGraphic = (int.Parse(ss[i++]) > 0);
        }

        /// <summary>
        /// Выполняет парсинг текста в соответствии с протоколом
        /// </summary>
        public static PresentationObject Parse(string text)
        {
            const char separator = ';';
            string[] ss = text.Split(separator);
            // Fewer than three fields, or a first field other than "fb", falls through to
            // OnParsingError, which throws, so the null return is never reached.
            if (ss.Length > 2)
            {
                if (ss[0] == "fb")
                {
                    // The type is read before construction; non-numeric text throws
                    // FormatException from int.Parse.
                    POType type = (POType)int.Parse(ss[2]);
                    switch (type)
                    {
                        case POType.Button: return new ButtonObject(ss);
                    }
                    // Any type other than Button, including undefined enum values, produces a base
                    // object.
                    return new PresentationObject(ss);
                }
            }
            OnParsingError(text);
            return null;
        }

        /// <summary>
        /// Always throws, so the return statements after its callers never run.
        /// </summary>
        public static void OnParsingError(string text)
        {
            throw new Exception("Wrong PresentationObject string format: " + text);
        }

        /// <summary>
        /// Reads the id without full parsing: it skips the first three characters and parses up to
        /// the next semicolon, so "fb;42;..." yields 42.
        /// </summary>
        public static int GetId(string text)
        {
            try
            {
                const int beginIndex = 3;
                const char separator = ';';
                int index = text.IndexOf(separator, beginIndex);
                // index > 3 rejects an empty id such as "fb;;", and -1 (no separator) fails too.
                if (index > beginIndex)
                {
                    string result = text.Substring(beginIndex, index - beginIndex);
                    return int.Parse(result);
                }
            }
            catch (Exception ex) { Log.Exception(ex); }
            // A missing separator and a logged exception from short, null or non-numeric text both
            // end here, so malformed input throws.
            OnParsingError(text);
            return -1;
        }
    }

    /// <summary>
    /// Button entry with position, size, visible duration and a click action whose extra fields
    /// depend on the action kind.
    /// </summary>
    public class ButtonObject : PresentationObject
    {
        private bool pause;
        private int x;
        private int y;
        private int width;
        private int height;
        private int duration;
        private POAction action;
        private string url = "";
        private string jscript = "";
        private int jumpto;
        private bool playafter;

        public override bool Pause
        {
            get { return pause; }
        }

        public int X
        {
            get { return x; }
        }

        public int Y
        {
            get { return y; }
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        public int Duration
        {
            get { return duration; }
        }

        public POAction Action
        {
            get { return action; }
        }

        public string Url
        {
            get { return url; }
        }

        public string JScript
        {
            get { return jscript; }
        }

        public int JumpTo
        {
            get { return jumpto; }
        }

        public bool PlayAfter
        {
            get { return playafter; }
        }

        public ButtonObject(string[] ss) : base(ss)
        {
            // Field layout from index 4: pause, x, y, width, height, duration, action, then the
            // action's parameters.
            int i = 4;
            pause = (int.Parse(ss[i++]) > 0);
            x = int.Parse(ss[i++]);
            y = int.Parse(ss[i++]);
            width = int.Parse(ss[i++]);
            height = int.Parse(ss[i++]);
            duration = int.Parse(ss[i++]);
            action = (POAction)int.Parse(ss[i++]);
            // Url reads one field, JScript the rest of the line, and the goto actions a target
            // plus a play-after flag; other actions read nothing more.
            switch (action)
            {
                case POAction.Url:
                    url = ss[i++];
                    break;
                case POAction.JScript:
                    // Script text can contain semicolons, so Split cut it apart and the remaining
                    // fields are joined again.
                    jscript = GetJScript(ss, i);
                    break;
                case POAction.GotoFrame:
                case POAction.GotoMarker:
                case POAction.GotoObject:
                    jumpto = int.Parse(ss[i++]);
                    playafter = int.Parse(ss[i++]) > 0;
                    break;
            }
        }

        /// <summary>
        /// Joins the fields from index onward with ';', so "a()" and "b()" become "a();b()". An
        /// index at or past the end gives "".
        /// </summary>
        private string GetJScript(string[] ss, int index)
        {
            string result = "";
            for (int i = index; i < ss.Length; i++)
            {
                if (result.Length > 0)
                    result += ';';
                result += ss[i];
            }
            return result;
        }

        internal bool IsVisible(double playerPosition)
        {
            // Closed interval [time, time + duration]: time 10 with duration 5 shows the button
            // from 10 through 15 inclusive.
            return playerPosition >= time && playerPosition <= time + duration;
        }

        /// <summary>
        /// Scales each axis by video size over original size and skips axes whose sizes match;
        /// original width 640 and video width 320 halve x and width. Repeated calls compound, since
        /// each multiplies the current values.
        /// </summary>
        internal void Scale(Size origSize, Size videoSize)
        {
            if (origSize.Width != videoSize.Width)
            {
                var sx = videoSize.Width / origSize.Width;
                Scale(ref x, sx);
                Scale(ref width, sx);
            }
            if (origSize.Height != videoSize.Height)
            {
                var sy = videoSize.Height / origSize.Height;
                Scale(ref y, sy);
                Scale(ref height, sy);
            }
        }

        private void Scale(ref int x, double sx)
        {
            // The int cast truncates toward zero, so 101 scaled by 0.5 becomes 50.
            x = (int)(x * sx);
        }
    }
}
