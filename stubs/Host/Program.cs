// Stand-in for the browser plug-in's start: the arguments are the InitParams (Name=value) that
// the page's object tag would pass; then one command a line from standard input, the screen
// printed after each, until quit: click NAME, enter NAME, leave NAME, drag NAME DY, type NAME TEXT,
// key NAME KEY.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Interop;

namespace Host
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Dictionary<string, string> initParams = new Dictionary<string, string>();
            foreach (string arg in args)
            {
                int index = arg.IndexOf('=');
                initParams[arg.Substring(0, index)] = arg.Substring(index + 1);
            }
            PluginHost.Start(new SilverlightControls.App(), initParams);
            Console.Write(PluginHost.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                string[] words = line.Split(new char[] { ' ' }, 3);
                try
                {
                    switch (words[0])
                    {
                        case "click":
                            PluginHost.Click(words[1]);
                            break;
                        case "enter":
                        case "leave":
                            PluginHost.Mouse(words[1], words[0], 0, 0);
                            break;
                        case "drag":
                            double dy = double.Parse(words[2]);
                            PluginHost.Mouse(words[1], "down", 0, 0);
                            PluginHost.Mouse(words[1], "move", 0, dy);
                            PluginHost.Mouse(words[1], "up", 0, dy);
                            break;
                        case "type":
                            PluginHost.Type(words[1], words[2]);
                            break;
                        case "key":
                            PluginHost.KeyDown(words[1], (Key)Enum.Parse(typeof(Key), words[2]));
                            break;
                        default:
                            Console.WriteLine("Unknown command " + words[0]);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                Console.WriteLine();
                Console.Write(PluginHost.Screen());
            }
        }
    }
}
