using System;
using System.Collections.ObjectModel;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.CustomControls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Model;
using WPFCommonFiles.ModelExtensions;
using WPFCommonFiles.ViewModel;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using System.Linq;
using WPFCommonFiles.Helpers;

namespace WPFCamtasia.ViewModel
{
    /// <summary>
    /// Canvas size list for the preferences screen. It only chooses a default size, so the
    /// model-facing overrides at the bottom do nothing.
    /// </summary>
    internal class PreferencesCanvasViewModel : CanvasDimensionViewModel
    {
        private CanvasDimensionOption _OriginalRecordingDimensionOption;
        public PreferencesCanvasViewModel() :
            base(false, false, true, false)
        {
            // Keeps the Original Recording entry so SetCanvasDefaultDimension can select that same
            // instance. If no option has that type, the field stays null and later selecting it
            // sets the choice to null.
            foreach (CanvasDimensionOption option in CanvasDimensionOptions)
            {
                if (option.enumVal == ProjectDimensionType.Original_Recording_Dimension)
                {
                    _OriginalRecordingDimensionOption = option;
                    break;
                }
            }
        }

        /// <summary>
        /// The order is every enum type's provider entries in enum order, then a separator, then
        /// Original Recording, then Custom. The default fallback picks the first selectable entry,
        /// so this order decides it.
        /// </summary>
        public override ObservableCollection<CanvasDimensionOption> GenerateCanvasDimensionOptions(bool isTimelineEmpty)
        {
            // default canvas dimension options
            ObservableCollection<CanvasDimensionOption> canvasDimensionOptions = new System.Collections.ObjectModel.ObservableCollection<CanvasDimensionOption>();
            // find all ProjectDimensionType enums we have defined
            Array enums = Enum.GetValues(typeof(ProjectDimensionType));
            foreach (ProjectDimensionType dimensionType in enums)
            {
                // pull the given dimensions (144p, 240p, 360p, etc.) and aspect ratio dimensions for this type
                foreach (DimensionInfo dimension in ProjectDimensionProvider.GetDimensionListFromType(dimensionType))
                {
                    // A -1 x -1 entry from the provider is a group header. It shows the group name
                    // and is skipped as a default. The trailing options also use -1 x -1, but
                    // IsHeader is set only here, so they stay selectable.
                    var isHeader = dimension.Width == -1 && dimension.Height == -1;
                    // create custom canvas option per dimension provided and make resolution dimensions -1, -1 because they are essentially headers
                    var option = new CanvasDimensionOption()
                    {
                        enumVal = dimensionType,
                        stringVal = isHeader ? dimension.DimensionName : dimension.GetDisplayString(),
                        Width = dimension.Width,
                        Height = dimension.Height,
                        IsHeader = isHeader
                    };

                    canvasDimensionOptions.Add(option);
                }
            }

            // separator
            canvasDimensionOptions.Add(new CanvasDimensionOption()
            {
                enumVal = ProjectDimensionType.Standard,
                stringVal = string.Empty,
                Width = -1,
                Height = -1,
                IsSeparator = true
            });

            // create dimension option for original recording dimensions
            canvasDimensionOptions.Add(new CanvasDimensionOption()
            {
                enumVal = ProjectDimensionType.Original_Recording_Dimension,
                stringVal = WPFElementsRes.Properties.Resources.IDS_Project_Dimension_Original_Recording_Dimension,
                Width = -1,
                Height = -1,
            });

            // create dimension option for custom dimensions
            canvasDimensionOptions.Add(new CanvasDimensionOption()
            {
                enumVal = ProjectDimensionType.Custom,
                stringVal = WPFElementsRes.Properties.Resources.IDS_Project_Dimension_Custom,
                Width = -1,
                Height = -1,
            });

            return canvasDimensionOptions;
        }

        /// <summary>
        /// Selects the option that matches the saved settings. For Standard, HD and Widescreen the
        /// type, width and height must all match. If none matches, CanvasDimensionChoice keeps its
        /// current value.
        /// </summary>
        public void SetCanvasDefaultDimension(CanvasArgs args)
        {
            ProjectDimensionType defaultDimensionType = args.CanvasDefaultDimension;

            switch (defaultDimensionType)
            {
                // scenario where we are defaulting to either standard, HD, or widescreen
                case ProjectDimensionType.Standard:
                case ProjectDimensionType.HD:
                case ProjectDimensionType.Widescreen:
                    // if the canvas dimensions given are from a list option type and they match up to one of our resolution presets...
                    foreach (CanvasDimensionOption option in CanvasDimensionOptions)
                    {
                        // There is no break, so if two presets share a type and size, the later
                        // one in the list wins.
                        if (args.CanvasDefaultDimension == option.enumVal &&
                            args.CanvasWidth == option.Width &&
                            args.CanvasHeight == option.Height)
                        {
                            CanvasDimensionChoice = option;
                        }
                    }
                    break;
                // scenario where we are defaulting to the OriginalRecording option
                case ProjectDimensionType.Original_Recording_Dimension:
                    // The stored -1 x -1 size of this option is never compared with the saved
                    // width and height.
                    CanvasDimensionChoice = _OriginalRecordingDimensionOption;
                    return;
                    // scenario where we are defaulting to a custom canvas type
                case ProjectDimensionType.Custom:
                    // If the custom option is null, the choice becomes null and the saved width
                    // and height are not applied.
                    CanvasDimensionChoice = _CustomCanvasDimensionOption;
                    if (_CustomCanvasDimensionOption != null)
                    {
                        // set the width, height of this custom canvas dimension
                        CanvasWidth = args.CanvasWidth;
                        CanvasHeight = args.CanvasHeight;
                        // also this enum custom canvas dimension option, because this variable in this class Model class is held onto it's reference which can't be reinstantiated.
                        _CustomCanvasDimensionOption.Width = CanvasWidth;
                        _CustomCanvasDimensionOption.Height = CanvasHeight;
                    }
                    return;
                // scenario where we got a non-valid enum value, default to the first selectable option
                default:
                    // Any other value falls back to the first entry that is neither a header nor a
                    // separator. If every entry is one of those, the choice is left unchanged.
                    foreach (CanvasDimensionOption option in CanvasDimensionOptions)
                    {
                        if (!option.IsHeader && !option.IsSeparator)
                        {
                            CanvasDimensionChoice = option;
                            return;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// No-op: size and color changes on this screen are not pushed anywhere.
        /// </summary>
        public override void SendDimensionsToModel(int width, int height)
        { }

        public override void ChangeColor(int R, int G, int B)
        { }

        /// <summary>
        /// Reports that no media bounds are available and leaves width and height as passed in.
        /// </summary>
        public override bool GetCanvasMediaBounds(ref int width, ref int height)
        {
            return false;
        }
    }
}
