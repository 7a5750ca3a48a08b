/*
 * Tracks project-load progress for a progress view and raises ProgressComplete when loading
 * finishes or is cancelled. The loader's progress and error-reaction events are routed to the two
 * public handlers. Both reaching ProgressMaximum (100) and a Cancel reaction end in
 * ProgressComplete.
 */
using System;
using System.IO;
using WPFCommonViewModel.ViewModel;


namespace WPFCamtasia.ViewModel
{
	public class ProjectLoadProgressViewModel : ViewModelBase
	{
		public event EventHandler ProgressComplete;

		public int ProgressMaximum { get; } = 100;

		public int Progress { get; private set; }

		private string _fileName;
		public string FileName
		{
			get { return _fileName; }
			set
			{
				// Only the file-name part is kept, so "C:\p\demo.proj" becomes "demo.proj".
				// LoadingText is notified too because it is computed from this value.
				SetProperty(ref _fileName, Path.GetFileName(value), nameof(FileName));
				OnPropertyChanged(nameof(LoadingText));
			}
		}

		public string LoadingText => String.Format(WPFElementsRes.Properties.Resources.IDS_Loading, FileName);
		protected virtual void OnProgressComplete(object sender, EventArgs e)
		{
			ProgressComplete?.Invoke(sender, e);
		}

		public void OnProjectLoadProgressChanged(object sender, WPFCommonFiles.ProjectLoadProgressEventArgs e)
		{
			SetProgress(e.Progress);
		}

		public void OnProjectLoadErrorReaction(object sender, WPFCommonFiles.ProjectLoadErrorReactionEventArgs e)
		{
			if (e.ErrorReactionType == WPFCommonFiles.DataTypes.ProjectLoadingErrorReactionType.Cancel)
			{
				OnProgressComplete(this, EventArgs.Empty);
			}
		}

		private void SetProgress(int value)
		{
			Progress = value;
			OnPropertyChanged(nameof(Progress));
			// Any value at or above 100 completes, and each such update raises ProgressComplete
			// again.
			if (value >= ProgressMaximum)
			{
				OnProgressComplete(this, EventArgs.Empty);
			}
		}
	}
}
