// Stand-in for the maker's native-interop contracts (InteropDependencies.*, EditorInterop): the
// engine behind them is the host's and is not rebuilt here. Called members only.
using System;
using System.Windows.Media;
using InteropDependencies.Preview;
using InteropDependencies.Registration;

namespace InteropDependencies
{
    internal static class NamespaceAnchor { }
}

namespace InteropDependencies.Preview
{
    public partial class PreviewColors
    {
        public Color OutsideEditingDimensionsColor { get; set; }
        public Color EditingDimensionsBorderColor { get; set; }
        public Color RulerFillColor { get; set; }
        public Color RulerTextColor { get; set; }
        public Color RulerLineColor { get; set; }
        public Color RulerActiveDragTextColor { get; set; }
    }
}

namespace InteropDependencies.Bridge
{
    public partial interface IBridgeGate
    {
        void SetPreviewColors(PreviewColors previewColors);
    }
}

namespace InteropDependencies.ApplicationInfo
{
    public partial interface IProgramInfoGate
    {
        string GetCustomCursorPacksFolder();
        string GetCamtasiaProgramDataPath();
    }
}

namespace InteropDependencies.ExternalWebAccess
{
    internal static class NamespaceAnchor { }
}

namespace InteropDependencies.DeploymentTool
{
    public partial interface IDeploymentSwitchGate
    {
        bool ShouldShowQuizzingFeatures();
    }
}

namespace InteropDependencies.DevStageLive
{
    public enum ServerEnvironment
    {
        Production,
        Staging,
        Development,
        Local,
        AzureChina,
    }
}

namespace InteropDependencies.Registration
{
    public enum ActivationErrorCode
    {
        NONE,
        LICENSE_NOT_FOUND,
        LICENSE_EXPIRED,
        ACCOUNT_EXPIRED,
        LICENSE_LOCAL_ERROR_FAILED_TO_PERSIST,
    }

    /// <summary>
    /// The licence gate of the engine. Its stand-in, <see cref="RegistrationGate"/>,
    /// always refuses.
    /// </summary>
    public partial interface IRegistrationGate
    {
        bool IsRegistrationValid();
        bool NeedAlertForLicenseNeedsRefresh();
        ActivationErrorCode GetActivationErrorCode();
    }

    /// <summary>
    /// Stand-in for the licence server's answer: no licence is ever valid.
    /// </summary>
    public partial class RegistrationGate : IRegistrationGate
    {
        public bool IsRegistrationValid() => false;
        public bool NeedAlertForLicenseNeedsRefresh() => true;
        public ActivationErrorCode GetActivationErrorCode() => ActivationErrorCode.LICENSE_NOT_FOUND;
    }
}

namespace InteropDependencies.TSCLicensing
{
    using InteropDependencies.DevStageLive;

    public partial class TSCLicensingException : Exception
    {
        public TSCLicensingException(ActivationErrorCode errorCode) : base(errorCode.ToString()) { ErrorCode = errorCode; }
        public ActivationErrorCode ErrorCode { get; }
    }

    public partial class LicensingLibraryNotFoundException : Exception
    {
        public LicensingLibraryNotFoundException(ServerEnvironment serverEnvironment) : base(serverEnvironment.ToString()) { ServerEnvironment = serverEnvironment; }
        public ServerEnvironment ServerEnvironment { get; }
    }
}

namespace EditorInterop
{
    /// <summary>
    /// Stand-in for the engine's server-environment bridge.
    /// </summary>
    public partial class ServerEnvironmentGate
    {
        public virtual void Initialize() { }
    }
}
