/*
 * Configures the shared dialog shell for the caption-sync tip, with Continue and Cancel buttons, a
 * don't-show-again checkbox and no help button. It also supplies paths to three step images, each
 * joining the program's media image folder with a fixed file name.
 */
using System.IO;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;
using WPFElementsRes.Properties;
using NeverTranslateNS;

namespace WPFCamtasia.ViewModel
{
	public class SyncCaptionsTipDialogViewModel : ReusableDialogViewModel
	{
		protected readonly IProgramInfoInterop _programInfo;

		public SyncCaptionsTipDialogViewModel(IProgramInfoInterop programInfo)
		{
			_programInfo = programInfo;

			HeaderText = Resources.IDS_Caption_Sync_Tip_Header;

			ShowPrimaryActionButton = true;
			ShowSecondaryActionButton = true;
			PrimaryButtonText = Resources.IDS_Continue;
			SecondaryButtonText = Resources.IDS_Cancel;
			ShowHelpButton = false;
			ShowDontShowAgainCheckbox = true;
		}

		/// <summary>
		/// Recomputed from the program info on every read; nothing is cached.
		/// </summary>
		public string Step1Path { get { return Path.Combine(_programInfo.GetMediaFolderForImages(), NeverTranslateClass.NeverTranslate("sync.caption.training.step.1.png")); } }
		public string Step2Path { get { return Path.Combine(_programInfo.GetMediaFolderForImages(), NeverTranslateClass.NeverTranslate("sync.caption.training.step.2.png")); } }
		public string Step3Path { get { return Path.Combine(_programInfo.GetMediaFolderForImages(), NeverTranslateClass.NeverTranslate("sync.caption.training.step.3.png")); } }

	}
}
