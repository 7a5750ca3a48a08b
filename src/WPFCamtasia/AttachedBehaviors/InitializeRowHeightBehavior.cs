/*
 * On the grid's first Loaded, shares the height not taken by the other rows between two chosen
 * rows. RowToInitializeHeight gets InitializingValue, and RowToAdjustHeight gets the remainder.
 * Both are stored as star weights equal to their pixel sizes, so their proportion holds when the
 * grid resizes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace WPFCamtasia.AttachedBehaviors
{
	internal class InitializeRowHeightBehavior : Behavior<Grid>
	{
		/// <summary>
		/// This caches the grid so OnDetaching removes the handler from the same instance it was
		/// added to.
		/// </summary>
		private Grid _attachedGrid;

		public static readonly DependencyProperty RowToInitializeHeightProperty
			= DependencyProperty.Register("RowToInitializeHeight", typeof(RowDefinition), typeof(InitializeRowHeightBehavior), new PropertyMetadata(null));

		public RowDefinition RowToInitializeHeight
		{
			get { return (RowDefinition)GetValue(RowToInitializeHeightProperty); }
			set { SetValue(RowToInitializeHeightProperty, value); }
		}

		public static readonly DependencyProperty RowToAdjustHeightProperty
			= DependencyProperty.Register("RowToAdjustHeight", typeof(RowDefinition), typeof(InitializeRowHeightBehavior), new PropertyMetadata(null));

		public RowDefinition RowToAdjustHeight
		{
			get { return (RowDefinition)GetValue(RowToAdjustHeightProperty); }
			set { SetValue(RowToAdjustHeightProperty, value); }
		}

		/// <summary>
		/// The default of 1* makes the behavior do nothing, since star values are skipped below. A
		/// pixel or auto GridLength has to be supplied.
		/// </summary>
		public static readonly DependencyProperty InitializingValueProperty
			= DependencyProperty.Register("InitializingValue", typeof(GridLength), typeof(InitializeRowHeightBehavior), new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

		public GridLength InitializingValue
		{
			get { return (GridLength)GetValue(InitializingValueProperty); }
			set { SetValue(InitializingValueProperty, value); }
		}

		protected override void OnAttached()
		{
			_attachedGrid = AssociatedObject;
			_attachedGrid.Loaded += InitializeRowHeight;
		}

		protected override void OnDetaching()
		{
			_attachedGrid.Loaded -= InitializeRowHeight;
		}

		private void InitializeRowHeight(object sender, RoutedEventArgs args)
		{
			// Only the first Loaded sets the heights; later ones keep the user's sizes.
			_attachedGrid.Loaded -= InitializeRowHeight;

			// This needs at least two rows, one for each role.
			if (_attachedGrid.RowDefinitions.Count < 2)
			{
				return;
			}

			if (RowToInitializeHeight == null ||
			    RowToAdjustHeight == null)
			{
				return;
			}

			if (InitializingValue.IsStar)
			{
				return;
			}

			// At Loaded the rows have been measured, so ActualHeight reflects real layout.
			double height = _attachedGrid.ActualHeight;

			foreach (RowDefinition definition in _attachedGrid.RowDefinitions)
			{
				if (definition != RowToInitializeHeight &&
				    definition != RowToAdjustHeight)
				{
					height -= definition.ActualHeight;
				}
			}

			// For example, with a grid of 600 and other rows of 100 in total, 500 remains. A value
			// of 200 with a MinHeight of 50 gives rows of 200* and 300*. A value of 480 exceeds
			// 450, so the heights are left unchanged.
			if (InitializingValue.Value > height - RowToAdjustHeight.MinHeight)
			{
				return;
			}


			RowToInitializeHeight.Height = new GridLength(InitializingValue.Value, GridUnitType.Star);
			RowToAdjustHeight.Height = new GridLength(height - InitializingValue.Value, GridUnitType.Star);
		}
	}
}
