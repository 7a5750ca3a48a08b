/*
 * Backs a dialog with three speech-to-text setup steps (profile training, microphone setup, adding
 * words) and tracks which of them are done. The constructor copies the three done flags from the
 * shared EditorConfig's ImproveSpeechConfig. Each command opens its step's dialog through
 * ISpeechToTextGate. On a true result it sets both the stored config flag and the bound property,
 * so the view and the saved config agree. On a false result both flags are left as they were and
 * the system beep plays.
 */
using System.Media;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;

namespace WPFCamtasia.ViewModel
{
	/// <summary>
	/// Handles events for buttons for speech to text learning.
	/// </summary>
	public class ImproveSpeechToTextDialogViewModel : ReusableDialogViewModel
	{
		private readonly EditorConfig _config;
		private bool _profileTrainingDone;
		private bool _micSetupDone;
		private bool _addWordsDone;

		readonly ISpeechToTextGate _speechToTextGate;

		public ImproveSpeechToTextDialogViewModel(EditorConfig config, ISpeechToTextGate speechToTextGate)
		{
			_config = config;
			_speechToTextGate = speechToTextGate;

			HeaderText = WPFElementsRes.Properties.Resources.IDS_Speech2Text_Header;

			// Seeding through the properties rather than the fields raises change notifications,
			// so a bound view shows steps already finished in earlier sessions.
			ProfileTrainingDone = _config.ImproveSpeechConfig.ProfileTrainingDone;
			MicSetupDone = _config.ImproveSpeechConfig.MicSetupDone;
			AddWordsDone = _config.ImproveSpeechConfig.AddWordsDone;
		}

		public bool ProfileTrainingDone
		{
			get { return _profileTrainingDone; }
			set
			{
				SetProperty(ref _profileTrainingDone, value, nameof(ProfileTrainingDone));
			}
		}

		public bool MicSetupDone
		{
			get { return _micSetupDone; }
			set
			{
				SetProperty(ref _micSetupDone, value, nameof(MicSetupDone));
			}
		}

		public bool AddWordsDone
		{
			get { return _addWordsDone; }
			set
			{
				SetProperty(ref _addWordsDone, value, nameof(AddWordsDone));
			}
		}

		#region ProfileTrainingSelectedCommand

		private System.Windows.Input.ICommand _ProfileTrainingSelectedCommand;

		public System.Windows.Input.ICommand ProfileTrainingSelectedCommand
		{
			// The command is created on first read and reused afterwards. Its can-execute lambda
			// is always true, so the button stays enabled even after the step is done and the step
			// can be repeated.
			get { return _ProfileTrainingSelectedCommand ?? (_ProfileTrainingSelectedCommand = new WPFCommonViewModel.Command.RelayCommand(ProfileTrainingSelected, () => true)); }
		}

		void ProfileTrainingSelected()
		{
			if (_speechToTextGate.ShowProfileTrainingDialog())
			{
				// The inner assignment stores true in the config, then that value goes through the
				// property setter. Nothing in this class sets a flag back to false, so repeating a
				// step or cancelling it later never clears it.
				ProfileTrainingDone = _config.ImproveSpeechConfig.ProfileTrainingDone = true;
			}
			else
			{
				SystemSounds.Beep.Play();
			}
		}

		#endregion

		#region MicSetupSelectedCommand

		private System.Windows.Input.ICommand _MicSetupSelectedCommand;

		public System.Windows.Input.ICommand MicSetupSelectedCommand
		{
			get { return _MicSetupSelectedCommand ?? (_MicSetupSelectedCommand = new WPFCommonViewModel.Command.RelayCommand(MicSetupSelected, () => true)); }
		}

		void MicSetupSelected()
		{
			if (_speechToTextGate.ShowMicSetupDialog())
			{
				MicSetupDone = _config.ImproveSpeechConfig.MicSetupDone = true;
			}
			else
			{
				SystemSounds.Beep.Play();
			}
		}

		#endregion

		#region AddWordsSelectedCommand

		private System.Windows.Input.ICommand _AddWordsSelectedCommand;

		public System.Windows.Input.ICommand AddWordsSelectedCommand
		{
			get { return _AddWordsSelectedCommand ?? (_AddWordsSelectedCommand = new WPFCommonViewModel.Command.RelayCommand(AddWordsSelected, () => true)); }
		}

		void AddWordsSelected()
		{
			if (_speechToTextGate.ShowAddRemoveWordsDialog())
			{
				AddWordsDone = _config.ImproveSpeechConfig.AddWordsDone = true;
			}
			else
			{
				SystemSounds.Beep.Play();
			}
		}

		#endregion
	}
}
