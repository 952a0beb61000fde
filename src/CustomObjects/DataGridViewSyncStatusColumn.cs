using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SyncDesk.CustomObjects
{
    /// <summary>
    /// Column whose cells hold a SyncStatus and paint either a label or an animated bar.
    /// </summary>
    public class DataGridViewSyncStatusColumn:DataGridViewColumn
    {
        public DataGridViewSyncStatusColumn()
            :base(new DataGridViewSyncStatusCell())
        {
        }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a SyncStatusCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewSyncStatusCell)))
                {
                    throw new System.InvalidCastException("Must be a DataGridViewSyncStatusCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    /// <summary>
    /// Inherits the DataGridViewTextBoxCell and allows for custom
    /// painting.
    /// </summary>
    public class DataGridViewSyncStatusCell : DataGridViewTextBoxCell
    {
        private const string SYNCHRONIZING = "Synchronizing....";
        private const string SYNCHRONIZED = "Done";
        private const string SYNCHRONIZED_ELSEWHERE = "Synchronizing elsewhere";
        private const string ERROR_OCCURRED = "An error has occurred with this sync";
        private const string IDLE = "Idle";

        /// <summary>
        /// The status lives in the cell instance. rowIndex is not used to store it.
        /// </summary>
        private SyncStatus status;
        //Represents animated bar which shows the sync state
        Timer timerProgress = new Timer();

        int barPosition = 0;

        /// <summary>
        /// Every instance, the template included, runs its own 100 ms WinForms timer. Ticks arrive
        /// on the UI thread, so the handler can touch the grid.
        /// </summary>
        public DataGridViewSyncStatusCell()
        {
            status = SyncStatus.SyncIdle;

           //Initializes the sync bar
            timerProgress.Interval = 100;
            timerProgress.Start();
            timerProgress.Tick += new EventHandler(timerProgress_Tick);
        }

        /// <summary>
        /// 1. Remove the dataGridView painting behaviors
        /// from the base.Paint() call by using the Background paint part only.
        /// 2. Paint the border by using the base.PaintBorder() call.
        /// 3. Paint an animated bar while syncing, otherwise the status text.
        /// </summary>
        protected override void Paint(Graphics graphics, System.Drawing.Rectangle clipBounds,
            System.Drawing.Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value,
            object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Only the background comes from the base, so the base text does not draw beneath the
            // bar or the label.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
                formattedValue, errorText, cellStyle, advancedBorderStyle,
                DataGridViewPaintParts.Background);
            base.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);


            if (status.Equals(SyncStatus.Syncing))
            {
                //Paints animated sync bar while syncing

                Rectangle barBounds = cellBounds, chunksBounds = cellBounds;
                // The bar is inset 2 px and the chunks 5 px. The three-chunk block slides right by
                // one ChunkThickness per tick. ProgressBarRenderer throws
                // InvalidOperationException when visual styles are not available.
                barBounds.Inflate(-2, -2);
                chunksBounds.Inflate(-5, -5);
                chunksBounds.Offset(barPosition * ProgressBarRenderer.ChunkThickness, 0);
                chunksBounds.Width = 3 * ProgressBarRenderer.ChunkThickness;
                ProgressBarRenderer.DrawHorizontalBar(graphics, barBounds);
                ProgressBarRenderer.DrawHorizontalChunks(graphics, chunksBounds);
       
            }
            else 
            {
                //Paints the text of the sync status
                using (SolidBrush brush = new SolidBrush(cellStyle.SelectionForeColor))
                    graphics.DrawString(value.ToString(), cellStyle.Font, brush,
                        cellBounds.X + 2, cellBounds.Y + 4);
            }
        }


        public override object DefaultNewRowValue
        {
            get
            {
                // Returns the enum, not the label, because SetValue only accepts a SyncStatus.
                return SyncStatus.SyncIdle;
            }
        }

        /// <summary>
        /// A null or a string, including the label GetValue returns, throws. Reading Value and
        /// writing it back therefore fails.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            //Check if value is a SyncStatus
            if (!(value is SyncStatus))
                throw new System.InvalidCastException("DataGridViewSyncStatusCell value has to be of SyncStatus type");

            status = (SyncStatus)value;

            // Each new sync starts the chunks at the left edge.
            if (status == SyncStatus.Syncing) //Restart animated bar
                barPosition = 0;

            return true;
        }

        protected override object GetValue(int rowIndex)
        {
            //Get the label to represent the sync status
            switch (status)
            {
                case SyncStatus.SyncIdle:
                    return IDLE;
                case SyncStatus.Syncing:
                    return SYNCHRONIZING;
                case SyncStatus.SyncComplete:
                    return SYNCHRONIZED;
                case SyncStatus.SyncingElsewhere:
                    return SYNCHRONIZED_ELSEWHERE;  
                // Any status not listed above shows the error text.
                default:
                    return ERROR_OCCURRED;
            }
       }

        /// <summary>
        /// Event for updating status bar when syncronizing
        /// </summary>
        private void timerProgress_Tick(object sender, EventArgs e)
        {
            // The timer keeps ticking in other states but does not repaint.
            if(status == SyncStatus.Syncing)
            {
                barPosition++;

                // Cycles through positions 0 to 30: 31 steps of 100 ms, about 3.1 s per sweep.
                if (barPosition > 30)
                {
                    barPosition = 0;
                }

                // DataGridView is null for a cell not in a grid, so a detached cell set to Syncing
                // throws here.
                DataGridView.InvalidateCell(this);
            }
        }
    }
}
