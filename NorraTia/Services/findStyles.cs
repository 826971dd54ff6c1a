/*
 * Maps a style name to the folder of that style under the process's current directory. Any name
 * not in the list returns null.
 */
using System;

namespace NorraTia.Services
{
    class findStyles
    {
        public static  string findStyle(string styleName)
        {
            // Environment.CurrentDirectory is the working directory, which can differ from the
            // executable's folder, so these paths depend on how the program was started.
            switch (styleName)
            {
                case "XP系统":
                    return Environment.CurrentDirectory + "\\sytles\\XPStyle";

                case "Mac系统":
                    return Environment.CurrentDirectory + "\\sytles\\MacOSStyle";

                case "工业风格":
                    return Environment.CurrentDirectory + "\\sytles\\industryStyle";

                case "简约风格":
                    return Environment.CurrentDirectory + "\\sytles\\sampleStyle";

                case "流行风格":
                    return Environment.CurrentDirectory + "\\sytles\\majarStyle";

                case "运动风格":
                    return Environment.CurrentDirectory + "\\sytles\\sportStyle";

            }
            return null;
        }
    }
}
