/*
 * Handles identity events by forwarding them to the identity service. SignIn starts a sign-in,
 * while IsSignedIn and GetAccessToken write their results into the event args so that the code
 * raising the event can read the answer back. Dispose runs Unsubscribe.
 */
using System;
using WPFCommonFiles;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia
{
    public partial class IdentityEventAggregator : IDisposable
    {
        readonly IIdentityService _identityService;
        readonly IIdentityGate _identityGate;

        public IdentityEventAggregator(IIdentityService identityService, IIdentityGate identityGate)
        {
            _identityService = identityService ?? throw new ArgumentNullException(nameof(identityService));
            _identityGate = identityGate ?? throw new ArgumentNullException(nameof(identityGate));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // When disposing is false, as on a finalizer path, nothing is done.
            if (disposing)
            {
                Unsubscribe();
            }
        }

        void SignIn(object sender, EventArgs e)
        {
            _identityService.SignIn();
        }

        void IsSignedIn(object sender, IdentityIsSignedInEventArgs e)
        {
            // The answer is written into the event args so that the raiser can read it after the
            // event returns.
            e.IsSignedIn = _identityService.IsSignedIn();
        }

        void GetAccessToken(object sender, IdentityGetAccessTokenEventArgs e)
        {
            e.AccessToken = _identityService.GetAccessToken();
        }
    }
}
