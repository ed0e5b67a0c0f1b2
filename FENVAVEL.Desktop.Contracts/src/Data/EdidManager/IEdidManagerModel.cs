/*
 * Holds EDID state: the main display specs model, a warning list, flags about the EDID's kind and
 * extension, and the chroma and 4K frame-rate selections. Timing changes are announced through
 * TimingsModelHasChanged. The Update methods take lists to refresh those selections.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Events;
using System.Collections.ObjectModel;

namespace FENVAVEL.Desktop.Contracts.Data.EdidManager
{
    /// <summary>
    /// This uses the non-generic System.ICloneable, so Clone returns object and callers must cast
    /// the result.
    /// </summary>
    public interface IEdidManagerModel : System.ICloneable
    {
        event EventHandler<TimingModelEventArgs> TimingsModelHasChanged;

        int Id { get; }

        IEdidDisplaySpecsModel MyMainEdidDisplaySpecsModel { get; set; }

        IList<string> WarningList { get; set; }

        bool IsEdidVesaStandard
        {
            get; set;
        }

        bool IsUserEdid
        {
            get;
        }

        bool IsInEditMode { get; set; }

        bool IsEdidMajor1Minor4 { get; }

        bool IsAbleToSelectChroma { get; }

        ConnectorType ConnectorType { get; set; }

        bool HasEdidExtension
        {
            get; set;
        }

        bool HasTrue4K
        {
            get; set;
        }

        List<ChromaSampling> SupportedChromaOptions
        {
            get; set;
        }

        ObservableCollection<string> SelectedChromaItems
        {
            get; set;
        }

        /// <summary>
        /// The selection update methods take strings, while Update4KFrameRates takes float values.
        /// </summary>
        void UpdateSelectedChromeItems(IList<string> supportedChroma);

        ObservableCollection<string> Selected4KFrameRates
        {
            get; set;
        }

        void Update4KFrameRates(IList<float> frameRates);

        void UpdateSelected4KFrameRates(IList<string> supportedFrameRates);

        void UpdateChromesInCeaExtension(IList<string> chromas);
    }
}
