/*
 * Fills a combo box with every DataGridViewAutoSizeColumnsMode value as boxed enum items and reads
 * the chosen mode back by unboxing SelectedItem.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Offers the DataGridView column auto-size modes in a combo box.
    /// </summary>
    public static class AutoSizeColumnsOptions
    {
        public static void Populate(ComboBox cbOptions, DataGridViewAutoSizeColumnsMode Selected)
        {
            cbOptions.Items.Clear();
            cbOptions.Items.AddRange(Enum.GetValues(typeof(DataGridViewAutoSizeColumnsMode)).Cast<object>().ToArray());
            // The items are boxed enum values, so assigning the boxed Selected value finds its
            // equal item and selects it.
            cbOptions.SelectedItem = Selected;
        }

        public static DataGridViewAutoSizeColumnsMode GetSelection(ComboBox cbOptions)
        {
            // This relies on Populate having filled the box; with nothing selected, SelectedItem
            // is null and the unboxing cast throws.
            return (DataGridViewAutoSizeColumnsMode)cbOptions.SelectedItem;
        }
    }
}
