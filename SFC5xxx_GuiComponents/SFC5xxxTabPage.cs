using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// A tab page that lays its panels out on a grid of columns and rows. A panel spans the given
    /// columns of its row; a row is as high as its highest panel (at least its MinimumSize).
    /// </summary>
    public class SFC5xxxTabPage : TabPage
    {
        private readonly TableLayoutPanel _Grid;

        public SFC5xxxTabPage(AppEventNotifier aAppEventNotifier, string aPageName, int aNbrOfColumns, int aNbrOfRows) : base(aPageName)
        {
            Name = aPageName;
            AutoScroll = true;
            _Grid = new TableLayoutPanel();
            _Grid.Dock = DockStyle.Top;
            _Grid.AutoSize = true;
            _Grid.ColumnCount = aNbrOfColumns;
            _Grid.RowCount = aNbrOfRows;
            for (int i = 0; i < aNbrOfColumns; i++)
            {
                _Grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / aNbrOfColumns));
            }
            for (int i = 0; i < aNbrOfRows; i++)
            {
                _Grid.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
            }
            Controls.Add(_Grid);
        }

        public void AddPanel(int aRow, int aStartColumn, int aNbrOfColumns, SFC5xxxPanel aPanel)
        {
            if (aRow < 0 || aRow >= _Grid.RowCount || aStartColumn < 0 || aNbrOfColumns < 1 || aStartColumn + aNbrOfColumns > _Grid.ColumnCount)
            {
                throw new ArgumentOutOfRangeException("aRow", "SFC5xxxTabPage.AddPanel: the panel does not fit into the grid of page '" + Name + "'.");
            }
            RowStyle row = _Grid.RowStyles[aRow];
            row.Height = Math.Max(row.Height, Math.Max(aPanel.MinimumSize.Height, aPanel.Height) + aPanel.Margin.Vertical);
            aPanel.Dock = DockStyle.Fill;
            _Grid.Controls.Add(aPanel, aStartColumn, aRow);
            _Grid.SetColumnSpan(aPanel, aNbrOfColumns);
        }
    }
}
