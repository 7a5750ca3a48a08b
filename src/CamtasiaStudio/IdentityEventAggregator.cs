/*
 * Answers identity requests raised as events by the gate, using the identity service. A sign-in
 * event triggers the service's sign-in, and the two query events get their result written back
 * into their event args. Disposing calls Unsubscribe.
 */
using System;
using InteropDependencies.Registration;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;

namespace CamtasiaStudio
{
    /// <summary>
    /// This class encapsulates the subscriptions to IIdentityGate events.  When the application
    /// doesn't need to receive these events the class is supposed to be disposed.
    /// </summary>
    public partial class IdentityEventAggregator : IDisposable
    {
        private readonly IIdentityService _identityService;
        private readonly IIdentityGate _identityGate;

        public IdentityEventAggregator(IIdentityService identityService, IIdentityGate identityGate)
        {
            // Null arguments are rejected here, so the handlers below can call both fields without
            // null checks.
            _identityService = identityService ?? throw new ArgumentNullException(nameof(identityService));
            _identityGate = identityGate ?? throw new ArgumentNullException(nameof(identityGate));
        }

        public void Dispose()
        {
            // ReSharper disable once GCSuppressFinalizeForTypeWithoutDestructor
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Unsubscribe runs only when called with true, as Dispose() does; a call with false
            // does nothing.
            if (disposing)
            {
                Unsubscribe();
            }
        }

        private void SignIn(object sender, EventArgs e)
        {
            _identityService.SignIn();
        }

        private void IsSignedIn(object sender, IdentityIsSignedInEventArgs e)
        {
            // The handler returns its answer by setting a property on the event args, which the
            // raiser reads after the event returns.
            e.IsSignedIn = _identityService.IsSignedIn();
        }

        private void GetAccessToken(object sender, IdentityGetAccessTokenEventArgs e)
        {
            // Same reply pattern: the service's token is stored on the args for the raiser.
            e.AccessToken = _identityService.GetAccessToken();
        }
    }
}
