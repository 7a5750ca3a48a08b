/*
 * Hand-written test doubles for the editor's logging, registration, identity, dialog and
 * editing-dimensions interfaces. Each one either records what it was called with or answers with
 * values that a test sets beforehand. The logger and the dialog wrapper keep lists that a test
 * inspects afterwards. The gate and the identity service return their settable properties. The
 * remaining members do nothing or return null, false or a completed task.
 */
using System;
using System.Collections.Generic;
using WPFCommonFiles.Interfaces;
using InteropDependencies.Registration;

using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Identity;
using WPFSharedFiles.Logging;

namespace Editor.Tests
{
    internal class FakeErrorLogger : IErrorLogger
    {
        /// <summary>
        /// Exceptions, errors, information and version strings all land in this one list in call
        /// order, so a test sees only the text, not which method produced it; for an exception only
        /// its Message is kept.
        /// </summary>
        public List<string> Messages { get; } = new List<string>();
        public void LogException(Exception exception) => Messages.Add(exception.Message);
        public void LogError(string message) => Messages.Add(message);
        public void LogInformation(string message) => Messages.Add(message);
        public void LogVersion(string version) => Messages.Add(version);
    }

    internal class FakeRegistrationGate : IRegistrationGate
    {
        public bool Valid { get; set; }
        public bool NeedsRefresh { get; set; }
        public ActivationErrorCode ErrorCode { get; set; }
        public bool IsRegistrationValid() => Valid;
        public bool NeedAlertForLicenseNeedsRefresh() => NeedsRefresh;
        public ActivationErrorCode GetActivationErrorCode() => ErrorCode;
    }

    internal class FakeIdentityService : IIdentityService
    {
        public bool LimitedAccess { get; set; }
        public bool SignedIn { get; set; }
        /// <summary>
        /// Counts calls to ShowIdentityWindowAtStartUp, so a test can check how often the sign-in
        /// window would have opened.
        /// </summary>
        public int IdentityWindowsShown { get; private set; }
        public bool EnabledLimitedAccess() => LimitedAccess;
        public bool IsSignedIn() => SignedIn;
        public void ShowIdentityWindowAtStartUp() => IdentityWindowsShown++;
        public void RestoreUserProfileFromCache() { }
        public void SignIn() { }
        public string GetAccessToken() => null;
        public void RefreshSignInControl() { }
        public System.Threading.Tasks.Task RefreshSignInAsync() => System.Threading.Tasks.Task.CompletedTask;
        public WPFCommonFiles.IProductUnlocker GetUnlocker() => null;
    }

    internal class FakeReusableDialogWrapper : IReusableDialogWrapper
    {
        public List<object> Shown { get; } = new List<object>();
        public MessageBoxContentImage Image { get; private set; }

        /// <summary>
        /// Records every view model in order and overwrites Image with the latest one; it always
        /// reports true, as if the user had confirmed.
        /// </summary>
        public bool? ShowModal(MessageBoxContentImage image, object viewModel)
        {
            Image = image;
            Shown.Add(viewModel);
            return true;
        }
    }

    internal class FakeEditingDimensionsDlg : IEditingDimensionsDlg
    {
        /// <summary>
        /// Public fields a test sets; GetCurrentDimensions copies them out through its ref
        /// arguments.
        /// </summary>
        public int Width, Height;
        /// <summary>
        /// The empty accessors drop every handler, so subscribing works but the event is never
        /// raised.
        /// </summary>
        public event EventHandler<EditingDimensionsDlgArgs> ShowEditingDimensionsDlg { add { } remove { } }

        public void GetBackgroundColor(ref int r, ref int g, ref int b) { }
        public void GetCurrentDimensions(ref int width, ref int height) { width = Width; height = Height; }
        /// <summary>
        /// Returns false without touching width or height, so callers keep whatever values they
        /// passed in.
        /// </summary>
        public bool GetCanvasMediaBounds(ref int width, ref int height) => false;
        public void OnChangeDimensions(int width, int height) { }
        public void OnChangeColor(int r, int g, int b) { }
    }
}
