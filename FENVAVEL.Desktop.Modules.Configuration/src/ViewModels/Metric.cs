/*
 * Holds one named, coloured value with a unit for data binding. Each setter goes through Prism's
 * SetProperty, which raises PropertyChanged only when the new value differs from the stored one.
 */
using System;

using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// Class to hold the results of an analysis
    /// </summary>
    public class Metric : BindableBase
    {
        #region Name

        private String _name;

        public String Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        #endregion

        #region BlockColor

        /// <summary>
        /// Left unset, this is the default Color struct: all channels zero, so fully transparent.
        /// </summary>
        private System.Windows.Media.Color _blockColor;

        public System.Windows.Media.Color BlockColor
        {
            get => _blockColor;
            set => SetProperty(ref _blockColor, value);
        }

        #endregion

        #region Value

        private double _value;

        public double Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        #endregion

        #region Unit

        /// <summary>
        /// A metric created without an explicit unit is shown as a count.
        /// </summary>
        private string _unit = "Count";

        public string Unit
        {
            get => _unit;
            set => SetProperty(ref _unit, value);
        }

        #endregion

    }
}
