/*
 * Grid demo that gives three columns their own editors: a combo box with three country names for
 * column 2, a five-position masked text box for column 0, and a date picker for column 5. The
 * constructor loads the items, attaches editors by column index, and only then subscribes to
 * RowLoaded. After that, each row the grid loads gets a random date written into its sixth cell as
 * short-date text, the same column that uses the date picker.
 */
using System;
using System.Collections;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Examples.GridView.Editors
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        /// <summary>
        /// One generator for every row, so rows loaded within one clock tick still get different
        /// dates.
        /// </summary>
        private static readonly Random random = new Random();

        public Example()
        {
            this.InitializeComponent();
            this.radGridViewEditors.ItemsSource = ExamplesDB.GetRepository().GetCustomers();

            this.InitializeColumnEditorSettings();

            this.radGridViewEditors.RowLoaded += new EventHandler<RowLoadedEventArgs>(this.gridView_RowLoaded);
        }

        private void gridView_RowLoaded(object sender, RowLoadedEventArgs e)
        {
            GridViewRow row = e.Row as GridViewRow;
            // The count check makes sure a sixth cell exists. The as-casts skip row and cell kinds
            // other than GridViewRow and GridViewCell.
            if (row != null && row.Items.Count > 5)
            {
                GridViewCell cell = row.Items[5] as GridViewCell;
                if (cell != null)
                {
                    // Next(-50, 0) gives -50 to -1 and Next(10) gives 0 to 9, so the date lands
                    // between 50 years back and 8 years ahead of now. For example, -30 then +4
                    // gives 26 years ago at today's time of day.
                    DateTime newDate = DateTime.Now.AddYears(random.Next(-50, 0));
                    newDate = newDate.AddYears(random.Next(10));
                    // Content and Value both get the formatted string, so the cell holds text, not
                    // a DateTime.
                    cell.Content = newDate.ToShortDateString();
                    cell.Value = newDate.ToShortDateString();
                }
            }
        }

        private void InitializeColumnEditorSettings()
        {
            // Each settings object is built, configured and then cast onto its column. A column
            // that is not a GridViewDataColumn throws InvalidCastException.
            ComboBoxEditorSettings comboBoxEditorSetting = new ComboBoxEditorSettings();
            comboBoxEditorSetting.ItemsSource = GetCountries();
            ((GridViewDataColumn)this.radGridViewEditors.Columns[2]).EditorSettings = comboBoxEditorSetting;

            MaskedTextBoxEditorSettings maskedTextBoxEditorSetting = new MaskedTextBoxEditorSettings();
            maskedTextBoxEditorSetting.MaskType = MaskType.Standard;
            maskedTextBoxEditorSetting.Mask = "LLLLL";
            ((GridViewDataColumn)this.radGridViewEditors.Columns[0]).EditorSettings = maskedTextBoxEditorSetting;

            DatePickerEditorSettings datePickerEditorSetting = new DatePickerEditorSettings();
            ((GridViewDataColumn)this.radGridViewEditors.Columns[5]).EditorSettings = datePickerEditorSetting;
        }

        /// <summary>
        /// A fresh array is returned on each call, so the combo box offers only these three names.
        /// </summary>
        private static IEnumerable GetCountries()
        {
            return new string[] 
                {
                    "Germany", 
                    "Mexico", 
                    "UK"
                };
        }
    }
}
