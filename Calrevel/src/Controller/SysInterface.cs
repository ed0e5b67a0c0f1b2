/*
 * Keeps the latest DrawingData it is given, replacing any earlier one; the field stays null until
 * the first update.
 */
using Calrevel.Net;

namespace Calrevel.Controller
{
    public class SysInterface
        {

        #region Fields

        private DrawingData data = null;

        #endregion 

        #region Constructors

        public SysInterface()
            {
            }

        #endregion

        #region Methods

        /// <summary>
        /// Each call overwrites the stored value, so passing null returns it to its starting state.
        /// </summary>
        public void UpdateDrawingData(DrawingData data)
            {
            this.data = data;
            }
        #endregion

        }
}
