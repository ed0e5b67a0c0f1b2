/*
 * Holds a console's address text and layout number as a serializable pair, both set by its
 * constructor.
 */
using System;

namespace Calrevel.Controller.Net
{
    [Serializable]
    public class ConsoleConnection
    {
        #region Fields

        /// <summary>
        /// Starts empty, but the constructor stores whatever string it receives, null included.
        /// </summary>
        public string IPAddress = string.Empty;
        public int Layout = 0;

        #endregion 

        #region Constructors

        public ConsoleConnection(string ipAddress, int layout)
        {
            IPAddress = ipAddress;
            Layout = layout;
        }

        #endregion 
    }
}
