/*
 * Builds the list of canvas sizes a user can pick for editing and passes the chosen size and
 * background colour back to the IEditingDimensionsDlg it was given. The constructor reads the
 * dialog's current background colour. GenerateCanvasDimensionOptions builds entries from each
 * ProjectDimensionProvider list, then adds separator, fit-to-visible and custom entries.
 * SetDefaultCanvasDimensions searches the inherited CanvasDimensionOptions for the dialog's
 * current size and falls back to the custom entry.
 */
using System.Collections.ObjectModel;

using WPFCommonFiles.Interfaces;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.ViewModel;

namespace WPFCamtasia.ViewModel
{
    public class EditingDimensionsViewModel : CanvasDimensionViewModel
    {
        /// <summary>
        /// Every read and write of size, colour and bounds goes through this dialog object.
        /// </summary>
        IEditingDimensionsDlg _editingDimensions;

        public EditingDimensionsViewModel(IEditingDimensionsDlg editingDimensions, bool isTimelineEmpty)
            : base(true, true, false, isTimelineEmpty)
        {
           _editingDimensions = editingDimensions;

           // The -1 values stay if the dialog writes nothing; in the default unchecked context,
           // casting -1 to byte gives 255.
           var r = -1;
           var g = -1;
           var b = -1;

            _editingDimensions.GetBackgroundColor(ref r, ref g, ref b);

            // Alpha is fixed at 255, so the colour is always opaque whatever the dialog returns.
            BackgroundColor = new System.Windows.Media.Color() { R = (byte)r, G = (byte)g, B = (byte)b, A = 255 };
        }

        public override ObservableCollection<CanvasDimensionOption> GenerateCanvasDimensionOptions(bool isTimelineEmpty)
        {
            var options = new ObservableCollection<CanvasDimensionOption>();

            foreach (var dimensionEnumType in System.Enum.GetValues(typeof(ProjectDimensionType)))
            {
                var enumType = (ProjectDimensionType)dimensionEnumType;
                // Detect has no size list here; in this method it only tags the separator rows
                // added later.
                if (enumType == ProjectDimensionType.Detect)
                    continue;

                var dimensionList = ProjectDimensionProvider.GetDimensionListFromType(enumType);

                foreach (var dimension in dimensionList)
                {
                    // A -1 by -1 entry is a group title that shows its DimensionName and is
                    // flagged as a header, while real sizes show GetDisplayString.
                    var isHeader = (dimension.Width == -1 && dimension.Height == -1);
                    options.Add(new CanvasDimensionOption()
                    {
                        enumVal = enumType,
                        stringVal = isHeader ? dimension.DimensionName : dimension.GetDisplayString(),
                        Width = dimension.Width,
                        Height = dimension.Height,
                        IsHeader = isHeader,
                    });
                }
            }

            // Don't want to add this option if there's nothing in the timeline
            if (!isTimelineEmpty)
            {
                // Separator and fit-to-visible entries carry -1 sizes, so a positive size read
                // back in SetDefaultCanvasDimensions never matches them.
                options.Add(new CanvasDimensionOption()
                {
                    enumVal = ProjectDimensionType.Detect,
                    stringVal = string.Empty,
                    Width = -1,
                    Height = -1,
                    IsSeparator = true
                });

                options.Add(new CanvasDimensionOption()
                {
                    enumVal = ProjectDimensionType.VisBoundary,
                    stringVal = WPFElementsRes.Properties.Resources.IDS_Project_Dimension_Fit_To_Visible,
                    Width = -1,
                    Height = -1
                });
            }

            options.Add(new CanvasDimensionOption()
            {
                enumVal = ProjectDimensionType.Detect,
                stringVal = string.Empty,
                Width = -1,
                Height = -1,
                IsSeparator = true
            });

            options.Add(new CanvasDimensionOption() 
                { enumVal = ProjectDimensionType.Custom, stringVal = WPFElementsRes.Properties.Resources.IDS_Project_Dimension_Custom, Width = -1, Height = -1 });

            return options;
        }

        public void SetDefaultCanvasDimensions()
        {
            var width = -1;
            var height = -1;

            // If the dialog writes nothing, both values stay -1, and the first -1 by -1 entry in
            // the list would match.
            _editingDimensions.GetCurrentDimensions(ref width, ref height);

            // default to custom...
            var matchedOption = false;

            // The first option whose width and height both equal the current size wins, so with
            // duplicate sizes the earlier entry is chosen.
            foreach (var option in CanvasDimensionOptions)
            {
                // find out if current dimensions match anything in the option list
                if (option.Width == width && option.Height == height)
                {
                    CanvasDimensionChoice = option;
                    matchedOption = true;
                    break;
                }
            }

            // With no match, the custom entry is selected and seeded with the dialog's size, so a
            // 1000 by 700 canvas shows 1000 and 700 as its custom values.
            if (!matchedOption)
            {
                // if custom, init with what we have
                CanvasDimensionChoice = _CustomCanvasDimensionOption;
                CanvasWidth = width;
                CanvasHeight = height;
            }
        }

        public override void SendDimensionsToModel(int width, int height)
        {
            _editingDimensions.OnChangeDimensions(width, height);
        }

        public override void ChangeColor(int R, int G, int B)
        {
            _editingDimensions.OnChangeColor(R, G, B);
        }

        public override bool GetCanvasMediaBounds(ref int width, ref int height)
        {
            return _editingDimensions.GetCanvasMediaBounds(ref width, ref height);
        }
    }

}
