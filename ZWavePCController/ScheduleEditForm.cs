/*
 * Edits the set points of one ScheduleEntry in a dialog with a row per set point, each row holding
 * a check box, a start time picker and a state list. The constructor groups each row's designer
 * controls into a SetPointControls slot, then copies every SetPoint from the entry into its row.
 * Each check box handler passes its row number to CheckedChanged, which greys out or restores the
 * rest of that row. Only the OK button writes the rows back into the entry, so closing with Cancel
 * leaves it as it was.
 */
using System;
using System.Windows.Forms;

namespace ZWavePCController
{
    public partial class ScheduleEditForm : Form
    {
        /// <summary>
        /// References to the five controls of one row; these are the designer's own controls, so
        /// enabling or reading through it acts on what the user sees.
        /// </summary>
        private class SetPointControls
        {
            public ComboBox State;
            public Label StateLabel;
            public Label StartLabel;
            public CheckBox Enabled;
            public DateTimePicker Start;
        };

        /// <summary>
        /// Indexed by set point number, the same index passed to entry.GetSetPoint and to
        /// CheckedChanged.
        /// </summary>
        private SetPointControls[] controls;
        /// <summary>
        /// The schedule entry being edited; only buttonOk_Click writes to it.
        /// </summary>
        private ScheduleEntry entry;

        public ScheduleEditForm(ScheduleEntry entry)
        {
            // Must run first: it creates the setPoint fields that the grouping below reads, and
            // before it they are null.
            InitializeComponent();

            // The array groups each row's designer controls so the loops can address them by
            // index. The size and every loop bound, ScheduleEntry.NO_SETPOINTS (9), must match the
            // number of rows in the designer.
            controls = new SetPointControls[ScheduleEntry.NO_SETPOINTS];

            controls[0] = new SetPointControls();
            controls[0].State = setPoint0State;
            controls[0].StateLabel = setPoint0StateLabel;
            controls[0].StartLabel = setPoint0StartLabel;
            controls[0].Enabled = setPoint0Enabled;
            controls[0].Start = setPoint0Start;

            controls[1] = new SetPointControls();
            controls[1].State = setPoint1State;
            controls[1].StateLabel = setPoint1StateLabel;
            controls[1].StartLabel = setPoint1StartLabel;
            controls[1].Enabled = setPoint1Enabled;
            controls[1].Start = setPoint1Start;

            controls[2] = new SetPointControls();
            controls[2].State = setPoint2State;
            controls[2].StateLabel = setPoint2StateLabel;
            controls[2].StartLabel = setPoint2StartLabel;
            controls[2].Enabled = setPoint2Enabled;
            controls[2].Start = setPoint2Start;

            controls[3] = new SetPointControls();
            controls[3].State = setPoint3State;
            controls[3].StateLabel = setPoint3StateLabel;
            controls[3].StartLabel = setPoint3StartLabel;
            controls[3].Enabled = setPoint3Enabled;
            controls[3].Start = setPoint3Start;

            controls[4] = new SetPointControls();
            controls[4].State = setPoint4State;
            controls[4].StateLabel = setPoint4StateLabel;
            controls[4].StartLabel = setPoint4StartLabel;
            controls[4].Enabled = setPoint4Enabled;
            controls[4].Start = setPoint4Start;

            controls[5] = new SetPointControls();
            controls[5].State = setPoint5State;
            controls[5].StateLabel = setPoint5StateLabel;
            controls[5].StartLabel = setPoint5StartLabel;
            controls[5].Enabled = setPoint5Enabled;
            controls[5].Start = setPoint5Start;

            controls[6] = new SetPointControls();
            controls[6].State = setPoint6State;
            controls[6].StateLabel = setPoint6StateLabel;
            controls[6].StartLabel = setPoint6StartLabel;
            controls[6].Enabled = setPoint6Enabled;
            controls[6].Start = setPoint6Start;

            controls[7] = new SetPointControls();
            controls[7].State = setPoint7State;
            controls[7].StateLabel = setPoint7StateLabel;
            controls[7].StartLabel = setPoint7StartLabel;
            controls[7].Enabled = setPoint7Enabled;
            controls[7].Start = setPoint7Start;

            controls[8] = new SetPointControls();
            controls[8].State = setPoint8State;
            controls[8].StateLabel = setPoint8StateLabel;
            controls[8].StartLabel = setPoint8StartLabel;
            controls[8].Enabled = setPoint8Enabled;
            controls[8].Start = setPoint8Start;

            this.entry = entry;
            // Replaces the designer's placeholder group box text with the entry's DayString text.
            groupBoxMain.Text = "Schedule for " + entry.DayString();

            // Update controls
            for (int i = 0; i < ScheduleEntry.NO_SETPOINTS; i++)
            {
                SetPoint setPoint = entry.GetSetPoint(i);
                SetPointControls controls = this.controls[i];
                // Setting Checked raises CheckedChanged only when the value actually changes, so a
                // row that stays unchecked runs no handler; the four lines below therefore set the
                // enabled state directly in every case.
                controls.Enabled.Checked = setPoint.Used;

                // Enable
                controls.State.Enabled = setPoint.Used;
                controls.StateLabel.Enabled = setPoint.Used;
                controls.StartLabel.Enabled = setPoint.Used;
                controls.Start.Enabled = setPoint.Used;

                if (setPoint.Used == true)
                {
                    // Maps the state onto the list order Heating, Energy Saving: ENERGY_SAVING
                    // selects index 1 and any other state selects index 0.
                    controls.State.SelectedIndex = (setPoint.State == SetPoint.StateType.ENERGY_SAVING ? 1 : 0);
                    controls.Start.Value = setPoint.Start;
                }
                else
                {
                    // An unused row still gets defaults, Heating at 00:00 today, so its list
                    // always has a selection and a newly ticked row starts from midnight.
                    controls.State.SelectedIndex = 0;
                    DateTime now = DateTime.Now;
                    controls.Start.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Runs before the dialog closes, since the button's DialogResult is OK. Every row is
        /// written back, unused ones included, so the Start and State of a disabled set point take
        /// whatever its greyed-out controls hold.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ScheduleEntry.NO_SETPOINTS; i++)
            {
                SetPoint setPoint = entry.GetSetPoint(i);
                SetPointControls controls = this.controls[i];
                setPoint.Used = controls.Enabled.Checked;
                setPoint.Start = controls.Start.Value;
                // Inverse of the constructor's mapping: index 1 gives ENERGY_SAVING, and anything
                // else, including no selection (-1), gives NORMAL.
                setPoint.State = (controls.State.SelectedIndex == 1 ? SetPoint.StateType.ENERGY_SAVING : SetPoint.StateType.NORMAL);
            }
        }

        /// <summary>
        /// Copies the row's check box state onto its other four controls; the check box itself
        /// stays enabled so the row can be ticked again. no must be a valid index into controls.
        /// </summary>
        private void CheckedChanged(int no)
        {
            SetPointControls controls = this.controls[no];
            controls.State.Enabled = controls.Enabled.Checked;
            controls.StateLabel.Enabled = controls.Enabled.Checked;
            controls.Start.Enabled = controls.Enabled.Checked;
            controls.StartLabel.Enabled = controls.Enabled.Checked;
        }

        /// <summary>
        /// Each handler below passes its own row number, so adding a row needs a matching handler
        /// and its designer wiring.
        /// </summary>
        private void setPoint0Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(0);
        }

        private void setPoint1Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(1);
        }

        private void setPoint2Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(2);
        }

        private void setPoint3Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(3);
        }

        private void setPoint4Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(4);
        }

        private void setPoint5Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(5);
        }

        private void setPoint6Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(6);
        }

        private void setPoint7Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(7);
        }

        private void setPoint8Enabled_CheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged(8);
        }
    }
}
