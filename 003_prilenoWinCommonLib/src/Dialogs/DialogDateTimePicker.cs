/*
 * Shows a date picker and a separate time picker, optionally preset from one DateTime, and joins
 * them back into a single value. Each constructor builds the controls first, then replaces the
 * captions with resource strings and the caller's group title. Clear, OK and Cancel close the form
 * with DialogResult No, OK and Cancel.
 */
using System;

namespace prileno.WinCommonLib.Dialogs
{
    //***********************************************************************
    // Method :    DialogDateTimePicker
    // Purpose:    datetimepicker dialog
    //***********************************************************************
    public partial class DialogDateTimePicker
	{

        public DialogDateTimePicker(string groupBoxTitle)
        {
            InitializeComponent();
            LocaliceForm(groupBoxTitle);
        }

        public DialogDateTimePicker(string groupBoxTitle, DateTime initialDateTime)
        {
            InitializeComponent();
            LocaliceForm(groupBoxTitle);
            // Both pickers receive the same full value; only the date of the first and the time of
            // day of the second are read back.
            dateTimePickerDate.Value = initialDateTime;
            dateTimePickerTime.Value = initialDateTime;
        }
		private void LocaliceForm(string groupBoxTitle)
        {
            Text = My.Resources.Strings.DialogDateTimePicker_Title_Text;
            labelDate.Text = My.Resources.Strings.DialogDateTimePicker_LabelDate_Text;
            buttonClear.Text = My.Resources.Strings.DialogDateTimePicker_ButtonClear_Text;
            buttonOK.Text = My.Resources.Strings.Button_OK;
            buttonCancel.Text = My.Resources.Strings.Button_Cancel;
            groupBox.Text = groupBoxTitle;
        }

		public DateTime SelectedDate
		{
			get
			{
                // Midnight of the chosen date plus the time picker's time-of-day ticks: a date at
                // 00:00 plus 14:30 gives that day at 14:30, and the time picker's own date is
                // ignored.
                return dateTimePickerDate.Value.Date.AddTicks(dateTimePickerTime.Value.TimeOfDay.Ticks);
			}
		}
	}
}
