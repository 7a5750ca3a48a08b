/*
 * Keeps a list of accessibility warnings for captions in step with the compliance status that the
 * captions gate reports. The gate's global-properties event is turned into adds and removes on the
 * Warnings list, and each change to the list raises ADACompliant and WarningTexts again. A command
 * asks the gate to make the captions compliant and closes the warning pop-up. CleanUp detaches the
 * handlers that the constructor attached.
 */
using WPFCommonFiles;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using WPFElementsRes.Properties;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace WPFCamtasia.ViewModel
{
    //A manager class that frees the CaptionsToolPanelViewModel from the job of maintaining the list of 
    //Warnings, always make the list consistent with the state of the current captions and 
    //convenient helpers that return the specific warningtypes
    public class CaptionsADAManager : ViewModelBase
    {

        #region Private Members
        WPFCommonFiles.Interfaces.ICaptionsGate _captionsGate;
        #endregion

        #region Constructor
        public CaptionsADAManager (ICaptionsGate captionsGate)
        {
            _captionsGate = captionsGate;
            Warnings = new ObservableCollection<CaptionADAWarningType>();
            Warnings.CollectionChanged += Warnings_CollectionChanged;
            // With a null gate, no status ever arrives, so Warnings stays empty and ADACompliant
            // stays true.
            if (_captionsGate != null)
            {
                _captionsGate.CaptionGlobalPropertiesChanged += CaptionGlobalPropertiesChangedHandler;
            }
        }

        /// <summary>
        /// Removes event handlers that could prevent garbage colletion
        /// </summary>
        public void CleanUp()
        {
            Warnings.CollectionChanged -= Warnings_CollectionChanged;
            if (_captionsGate != null)
            {
                _captionsGate.CaptionGlobalPropertiesChanged -= CaptionGlobalPropertiesChangedHandler;
            }
        }

        #endregion

        #region Warning To String Method
        public static string GetWarningTextForEnum(CaptionADAWarningType warningType)
        {
            // A warning type with no case here gives an empty string.
            string output = "";
            switch (warningType)
            {
                case CaptionADAWarningType.TextAlignmentWarning:
                    output = Resources.IDS_Caption_ADAWarning_Alignment;
                    break;
                case CaptionADAWarningType.BackgroundColorWarning:
                    output = Resources.IDS_Caption_ADAWarning_BackgroundColor;
                    break;
                case CaptionADAWarningType.BackgroundOpacityWarning:
                    output = Resources.IDS_Caption_ADAWarning_BackgroundOpacity;
                    break;
                case CaptionADAWarningType.FontColorWarning:
                    output = Resources.IDS_Caption_ADAWarning_FontColor;
                    break;
                case CaptionADAWarningType.FontSizeWarning:
                    output = Resources.IDS_Caption_ADAWarning_FontSize;
                    break;
                case CaptionADAWarningType.FontTypeWarning:
                    output = Resources.IDS_Caption_ADAWarning_FontType;
                    break;
            }
            return output;
        }
        #endregion

        #region Event Handling for Warning Changes
        void Warnings_CollectionChanged (object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(ADACompliant));
            OnPropertyChanged(nameof(WarningTexts));
        }

        void MakeCompliant ()
        {
            _captionsGate?.MakeCompliant();
            // Closes the pop-up after asking the gate. It is not opened again unless something
            // sets ADACaptionPopUpOpen to true while warnings remain.
            ADACaptionPopUpOpen = false;
        }
        #endregion

        #region Command for Make Compliant button
        ICommand _makeCompliantCommand;
        /// <summary>
        /// The command can always execute, even when there are no warnings.
        /// </summary>
        public ICommand MakeCompliantCommand => _makeCompliantCommand ?? (_makeCompliantCommand = new RelayCommand(MakeCompliant, () => true));
        #endregion

        #region Warnings ObservableCollection and Warning-Update Handling with the business logic

        void CaptionGlobalPropertiesChangedHandler (object sender, CaptionGlobalPropertiesChangedUIEventArgs e)
        {
            UpdateWarningsBasedOnCompliance(e.ComplianceStatus);
        }


        void UpdateWarningsBasedOnCompliance(ADAComplianceStatus status)
        {
            // Each of the six status flags controls exactly one warning type. A flag that is
            // unchanged leaves the list as it is, so no change notification is raised for it.
            UpdateSingleWarningBasedOnStatus(status.AlignmentCompliant, CaptionADAWarningType.TextAlignmentWarning);
            UpdateSingleWarningBasedOnStatus(status.BackgroundColorCompliant, CaptionADAWarningType.BackgroundColorWarning);
            UpdateSingleWarningBasedOnStatus(status.BackgroundOpacityCompliant, CaptionADAWarningType.BackgroundOpacityWarning);
            UpdateSingleWarningBasedOnStatus(status.FontColorCompliant, CaptionADAWarningType.FontColorWarning);
            UpdateSingleWarningBasedOnStatus(status.FontFamilyCompliant, CaptionADAWarningType.FontTypeWarning);
            UpdateSingleWarningBasedOnStatus(status.FontSizeCompliant, CaptionADAWarningType.FontSizeWarning);
        }

        void UpdateSingleWarningBasedOnStatus(bool compliant, CaptionADAWarningType warning)
        {
            // Keeps each warning type at most once. List order follows the order in which types
            // became non-compliant, not the order of the calls below. For example, if font size
            // fails first and alignment fails in a later event, the list is FontSize, then
            // Alignment.
            bool containsWarning = Warnings.Contains(warning);

            if (compliant)
            {
                if (containsWarning)
                    Warnings.Remove(warning);
            }
            else if (!containsWarning)
            {
                Warnings.Add(warning);
            }
        }

        ObservableCollection<CaptionADAWarningType> _warnings;
        public ObservableCollection<CaptionADAWarningType> Warnings
        {
            get { return _warnings; }
            set
            {
                if (SetProperty(ref _warnings, value))
                {
                    OnPropertyChanged(nameof(ADACompliant));
                }
            }
        }

        /// <summary>
        /// The text of each warning, in the list's order, as the panel shows it.
        /// </summary>
        public string[] WarningTexts
        {
            // Produces a new array on each read, mapped in list order.
            get { return Warnings.Select(GetWarningTextForEnum).ToArray(); }
        }
        #endregion

        #region Accessors
        public bool ADACompliant => !Warnings.Any();

        bool _ADACaptionPopUpOpen;

        public bool ADACaptionPopUpOpen
        {
            get { return _ADACaptionPopUpOpen; }
            // The pop-up can only be opened while at least one warning exists. The value is not
            // re-checked when warnings later clear, so an open pop-up stays open.
            set { SetProperty(ref _ADACaptionPopUpOpen, value && !ADACompliant); }
        }
        #endregion

    }
}
