/*
 * Builds a demo window from the library's controls: a data grid over a three-row table, an image
 * view of a generated gradient, a list of two Recipe objects and a status bar with two named
 * items. Main enables visual styles before any form is built, then runs the message loop on the
 * form that SplashWindow.CreateForm_ returns for ExampleForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Solvator.Controls;
using Solvator.Controls.Common;
using Solvator.Controls.Dialogs;
using Solvator.Controls.ZeroCode;

namespace Solvator.Controls.Example
{
    public class Recipe
    {
        public string Name { get; set; } = "New recipe";
        public double Speed { get; set; } = 1.0;
        /// <summary>
        /// ToString returns Name, so anything that shows a Recipe as text shows its name, such as
        /// the title FormObjectEditor takes from ToString.
        /// </summary>
        public override string ToString() => Name;
    }

    /// <summary>
    /// A form as a program would build it from the library's controls.
    /// </summary>
    public class ExampleForm : Form
    {
        public ExampleForm()
        {
            Text = "Solvator.Controls example";
            ClientSize = new Size(1000, 600);
            BackColor = Color.FromArgb(0, 33, 44);

            var table = new DataTable();
            table.Columns.Add("Station", typeof(string));
            table.Columns.Add("Value", typeof(double));
            table.Columns.Add("State", typeof(string));
            table.Rows.Add("Feeder", 12.5, "OK");
            table.Rows.Add("Press", 98.25, "Alarm");
            table.Rows.Add("Oven", 180.0, "OK");
            var grid = new AdvancedDataGrid { Dock = DockStyle.Top, Height = 160 };
            // The column and value given to the ColorMap are the ones the Press row carries in its
            // State cell.
            grid.ColorMaps.Add(new ColorMap("State", "Alarm", SolarizedColorPalette.Red, Color.White));
            grid.DataSource = table;

            var bmp = new Bitmap(64, 48);
            // Each channel stays within the 0 to 255 that FromArgb requires: x runs to 63 and y to
            // 47, so the far corner (63, 47) gets (252, 235, 3).
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(x * 4, y * 5, 255 - x * 4));
            var image = new AdvancedImageView { Dock = DockStyle.Fill };
            image.SetImage(new LotusAPI.MV.Image(bmp));

            var recipes = new ObjectListControl { Dock = DockStyle.Left, Width = 380, Title = "Recipes" };
            recipes.SetObjectList(new List<Recipe> { new Recipe { Name = "Fast", Speed = 2.5 }, new Recipe { Name = "Slow", Speed = 0.5 } });

            var status = new FlatStatusBar();
            // The item names are set before SetStatus and SetStatusText refer to them by name.
            status.StatusItems.Items = "Camera;PLC";
            status.SetStatus("Camera", true);
            status.SetStatusText("PLC", "PLC offline");

            // Dock layout runs from the last-added control back to the first, so the Fill image
            // view, added first, is laid out last and gets only the space the recipe list and grid
            // leave.
            Controls.Add(image);
            Controls.Add(grid);
            Controls.Add(recipes);
            Controls.Add(status);
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(SplashWindow.CreateForm_<ExampleForm>());
        }
    }
}
