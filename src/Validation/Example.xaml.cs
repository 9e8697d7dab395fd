/*
 * Checks cell edits in four columns chosen by UniqueName: contact name, country, phone and postal
 * code. On failure the message goes into a text block and into the failing cell's tooltip, and a
 * passing value clears the tooltip. When an edit ends, the text block is overwritten with a
 * success note. The list of known countries is built on the first country check and then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Examples.GridView.Validation
{
    public partial class Example : Telerik.Windows.QuickStart.Example
    {
        /// <summary>
        /// Stays null until ValidateCountry first needs it, then holds the sorted country list for
        /// the rest of the page's life.
        /// </summary>
        private List<string> allCountries;

        public Example()
        {
            InitializeComponent();
            this.radGridViewValidation.ItemsSource = ExamplesDB.GetCustomers();

            System.Windows.Controls.ToolTipService.SetToolTip(this.radGridViewValidation, "Try entering an incorrect value in any cell.");
            this.radGridViewValidation.CellValidating += new EventHandler<GridViewCellValidatingEventArgs>(RadGridViewValidation_Validating);
            this.radGridViewValidation.CellEditEnded += new EventHandler<GridViewCellEditEndedEventArgs>(RadGridViewValidation_EditEnded);
        }

        private static List<string> GetAllCountries()
        {
            // Every customer's Country is added, duplicates included, and the list grows past its
            // initial capacity of 1 as needed. The list is taken from a fresh GetCustomers call,
            // so it reflects that data and not later edits in the grid.
            List<string> result = new List<string>(1);
            foreach (string country in ExamplesDB.GetCustomers().Select(customer => customer.Country))
            {
                result.Add(country);
            }

            // UK is accepted even if no customer lists it.
            result.Add("UK");
            result.Sort();
            return result;
        }

        private static bool ValidatePostalCode(object postalCode)
        {
            if (postalCode == null)
            {
                return false;
            }

            // Null, or a value whose string form is empty, fails. A string of spaces passes.
            return !string.IsNullOrEmpty(postalCode.ToString());
        }

        private bool ValidateCountry(string country)
        {
            if (this.allCountries == null)
            {
                this.allCountries = GetAllCountries();
            }

            // Contains is case-sensitive, so "germany" fails when the list holds "Germany".
            return this.allCountries.Contains(country);
        }

        private static bool ValidateName(string name)
        {
            if (name == null)
            {
                return false;
            }

            // The value must start with an ASCII letter, followed only by letters or whitespace.
            // "Ann Lee" and "Ann " pass, while "Ann-Lee", "" and " Ann" fail.
            return Regex.IsMatch(name, @"^[A-Za-z][A-Za-z\s]*$");
        }

        private static bool ValidatePhone(string phone)
        {
            if (!string.IsNullOrEmpty(phone) && !Regex.IsMatch(phone, @"^([0-9]+\.){3}[0-9]+$"))
            {
                // Allows an optional "(digits)" and one optional space, then a single digit, or
                // digits, spaces or hyphens that start and end with a digit, then trailing spaces.
                // "(030) 555-12" passes and "555-" fails.
                return Regex.IsMatch(phone, @"^(\([0-9]+\))?\s?[0-9]([0-9\s-]*[0-9])?\s*$");
            }
            else
            {
                return true;
            }
        }

        private void MarkCell(System.Windows.Controls.Control cell, string validationText)
        {
            // Line breaks become spaces in the text block, but the tooltip keeps them.
            this.textBlockValidationResult.Text = validationText.Replace(System.Environment.NewLine, " ");
            System.Windows.Controls.ToolTipService.SetToolTip(cell, validationText);
        }

        private void RestoreCell(System.Windows.Controls.Control cell)
        {
            System.Windows.Controls.ToolTipService.SetToolTip(cell, null);
        }

        private void RadGridViewValidation_Validating(object sender, GridViewCellValidatingEventArgs e)
        {
            // Columns outside the switch stay valid, so their cells get RestoreCell and any old
            // tooltip is cleared.
            bool isValid = true;
            string validationText = "Validation failed. ";
            var cell = e.Cell;

            switch (cell.Column.UniqueName)
            {
                case "ContactName":
                    // The (string) casts throw if the new value is not a string. PostalCode takes
                    // an object, so it accepts any value type.
                    isValid = ValidateName((string)e.NewValue);
                    if (!isValid)
                    {
                        validationText += "The name of the customer may contain only Latin letters" + System.Environment.NewLine + "and empty spaces and must start with a letter.";
                    }

                    break;
                case "Country":
                    isValid = ValidateCountry((string)e.NewValue);
                    if (!isValid)
                    {
                        validationText += "The name of the country must match the name of an existing one.";
                    }

                    break;
                case "Phone":
                    isValid = ValidatePhone((string)e.NewValue);
                    if (!isValid)
                    {
                        validationText += "The phone must be in one of the formats X.X.X.X, Y or (X) Y, where " + System.Environment.NewLine + "X is a random sequence of numerals and Y is a random sequence of numerals, " + System.Environment.NewLine + "empty spaces and '-', which starts and ends with a numeral.";
                    }

                    break;
                case "PostalCode":
                    isValid = ValidatePostalCode(e.NewValue);
                    if (!isValid)
                    {
                        validationText += "The postal code of the customer must not be empty.";
                    }

                    break;
            }

            if (!isValid)
            {
                this.MarkCell(cell, validationText);
            }
            else
            {
                this.RestoreCell(cell);
            }

            // Setting IsValid false tells the grid that this new value failed validation.
            e.IsValid = isValid;
        }

        private void RadGridViewValidation_EditEnded(object sender, GridViewCellEditEndedEventArgs e)
        {
            // This replaces any failure text left from an earlier rejected edit.
            this.textBlockValidationResult.Text = "Validation passed successfully." + System.Environment.NewLine + "The event EditEnded was raised.";
        }
    }
}
