using WPFCommonViewModel.ViewModel;
using WPFElementsRes.Properties;

namespace WPFCamtasia.ViewModel
{
	/// <summary>
	/// Provides the logic for the show/hide property setting for specific splashscreen elements.
	/// </summary>
	public class SplashScreenViewModel : ViewModelBase
	{
		/// <summary>
		/// Starts as an empty string rather than null, so bound text shows nothing before the first
		/// status arrives.
		/// </summary>
		private string _splashScreenText = string.Empty;
		private bool _isLectoraMode;
		private bool _isSteamMode;

		public string VersionText =>
				string.Format(Resources.IDS_Splash_Version, "9.0");

		public string CopyrightText => string.Format(Resources.IDS_Splash_Copyright, "2017");

		public string SplashScreenText
		{
			get { return _splashScreenText; }
			set { SetProperty(ref _splashScreenText, value, nameof(SplashScreenText)); }
		}

		public bool IsLectoraMode
		{
			get { return _isLectoraMode; }
			set { SetProperty(ref _isLectoraMode, value, nameof(IsLectoraMode)); }
		}

		public bool IsSteamMode
		{
			get { return _isSteamMode; }
			set { SetProperty(ref _isSteamMode, value, nameof(IsSteamMode)); }
		}
	}
}
