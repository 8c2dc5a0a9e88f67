/*
 * Keeps grouping state for at most one C1FlexGrid at a time, delegating the grid work to
 * FlexGridHelper. A set call only takes effect while no grouping grid is stored. After
 * ClearFlexGridGroupingColumn, the next set call can take effect again. The single-column setter
 * also hooks AfterDataRefresh, so grouping is rebuilt each time the grid's data is refreshed. The
 * two-column setter only applies the grouping once.
 */
namespace prileno.vCCCommonLib.Helper
{
    using C1.Win.C1FlexGrid;
    using System.Collections;
    using System.ComponentModel;

    /// <summary>
    /// Description of FlexGridGrouping.
    /// </summary>
    public class FlexGridGrouping
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FlexGridGrouping()
        {
        }

        /// <summary>
        /// Created lazily on the first RegisterFlexGrid call; each call appends, so the same grid
        /// can appear more than once.
        /// </summary>
        private ArrayList m_FlexGrids = null;

        /// <summary>
        /// Register the flexgrid
        /// </summary>
        /// <param name="grid">C1FlexGrid</param>
        public void RegisterFlexGrid(C1FlexGrid grid)
        {
            if (m_FlexGrids == null)
            {
                m_FlexGrids = new ArrayList();
            }

            m_FlexGrids.Add(grid);
        }

        private C1FlexGrid m_GroupingFlexGrid = null;
        private string m_GroupingColumn = null;
        private string m_GroupingColumn2 = null;

        /// <summary>
        /// Sets the grouping column for vCC standard
        /// </summary>
        /// <param name="grid">C1FlexGrid</param>
        /// <param name="columnName">string</param>
        public void SetFlexGridGroupingColumn(C1FlexGrid grid, string columnName)
        {
            if (m_GroupingFlexGrid == null)
            {
                m_GroupingFlexGrid = grid;
                m_GroupingColumn = columnName;

                FlexGridHelper.SetFlexGridGroupingColumn(grid, columnName);
                grid.AfterDataRefresh += new ListChangedEventHandler(grid_AfterDataRefreshGrouping);
                // Runs the handler once right away so grouping appears without waiting for the
                // next refresh. The event arguments are passed as null because the handler never
                // reads them.
                grid_AfterDataRefreshGrouping(grid, null);
            }
        }

        /// <summary>
        /// Sets the 2 grouping columns for vCC standard
        /// </summary>
        /// <param name="grid">C1FlexGrid</param>
        /// <param name="columnName1">string</param>
        /// <param name="columnName2">string</param>
        public void SetFlexGridGroupingColumns(C1FlexGrid grid, string columnName1, string columnName2)
        {
            if (m_GroupingFlexGrid == null)
            {
                m_GroupingFlexGrid = grid;
                m_GroupingColumn2 = columnName2;
                m_GroupingColumn = columnName1;

                FlexGridHelper.SetFlexGridGroupingColumns(grid, columnName1, columnName2);
            }
        }

        /// <summary>
        /// Clear the grouping for a flexgrid
        /// </summary>
        /// <param name="grid">C1FlexGrid</param>
        public void ClearFlexGridGroupingColumn(C1FlexGrid grid)
        {
            // The AfterDataRefresh handler stays attached, but it does nothing while this field is
            // null or refers to a different grid.
            m_GroupingFlexGrid = null;
            m_GroupingColumn = "";
        }

        private void grid_AfterDataRefreshGrouping(object sender, ListChangedEventArgs e)
        {
            C1FlexGrid grid = (C1FlexGrid)sender;

            // The grid check means events from other grids, or from a grid registered under an
            // earlier grouping, leave the current one alone.
            if (m_GroupingFlexGrid != null && m_GroupingFlexGrid == grid)
            {
                // Drawing is switched off while the grid is sorted and subtotalled, then set back
                // to its earlier value. A caller that had drawing off therefore keeps it off.
                bool redraw = m_GroupingFlexGrid.Redraw;

                m_GroupingFlexGrid.Redraw = false;
                FlexGridHelper.SetGroupingAfterDataRefresh(m_GroupingFlexGrid, m_GroupingColumn);
                m_GroupingFlexGrid.Redraw = redraw;
            }
        }
    }
}
