namespace WPFCamtasia
{
    public partial class IdentityEventAggregator
    {
        /// <summary>
        /// Answers the identity gate's requests from the identity service until disposed.
        /// </summary>
        public void Subscribe()
        {
            _identityGate.SignInRequested += SignIn;
            _identityGate.IsSignedInRequested += IsSignedIn;
            _identityGate.AccessTokenRequested += GetAccessToken;
        }

        void Unsubscribe()
        {
            _identityGate.SignInRequested -= SignIn;
            _identityGate.IsSignedInRequested -= IsSignedIn;
            _identityGate.AccessTokenRequested -= GetAccessToken;
        }
    }
}
