/*
 * Shows a checkable list of either action processors or output processors from an OutputViewModel,
 * chosen by the view model's ApplicationMode, and records the user's checks in the view model's
 * SelectedActions or SelectedOutputs. SetViewModel must be called first: it subscribes to the mode
 * and running events and builds the list through SetupControls, which runs again on every mode
 * change. The _actionMode field set there tells the ItemCheck handler which selection collection
 * to update and whether only one item may stay checked. Clicking an item's label toggles its
 * check, which goes through the same ItemCheck path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelviTix.GeoDataModeler.ViewModels;
using log4net;
using SelviTix.Modeler.Core;
using SelviTix.Modeler.Core.API;
using SelviTix.GeoDataModeler.Model;

namespace SelviTix.GeoDataModeler.Views
{
    public partial class ReportOutputs : UserControl
    {
        public ReportOutputs()
        {
            InitializeComponent();
        }
        public void Initialize()
        {
         
        }

        OutputViewModel _viewModel;
        public void SetViewModel(OutputViewModel viewModel)
        {
            _viewModel = viewModel;
            _viewModel.RunningChanged += new EventHandler(_viewModel_RunningChanged);
            _viewModel.ApplicationModeChanged += new EventHandler(_viewModel_ApplicationModeChanged);
            SetupControls();
        }

        void _viewModel_ApplicationModeChanged(object sender, EventArgs e)
        {
            SetupControls();
        }

        void _viewModel_RunningChanged(object sender, EventArgs e)
        {
            if (_viewModel.Running)
            {
                // Disabling the whole control blocks checking or unchecking items while a run is
                // in progress.
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// True when the list holds action processors, false when it holds output processors; read
        /// by the ItemCheck handler.
        /// </summary>
        bool _actionMode = false;

        private void SetupControls()
        {
            bool outputMode = false;
            bool actionMode = false;
            bool dbCompareMode = false;
            bool ssCompareMode = false;

            // Report, CompareDatabase and CompareSpreadsheet list output processors; the two
            // UpdateGDB modes list action processors. Any other mode sets neither flag, and the
            // existing items are left in place.
            ApplicationMode mode = _viewModel.ApplicationMode;

            switch (mode)
            {
                case ApplicationMode.Report:
                    outputMode = true;
                    dbCompareMode = false;
                    ssCompareMode = false;
                    break;
                case ApplicationMode.CompareDatabase:
                    outputMode = true;
                    dbCompareMode = true;
                    ssCompareMode = false;
                    break;
                case ApplicationMode.CompareSpreadsheet:
                    outputMode = true;
                    dbCompareMode = false;
                    ssCompareMode = true;
                    break;
                case ApplicationMode.UpdateGDBDatabase:
                    actionMode = true;
                    dbCompareMode = true;
                    ssCompareMode = false;
                    break;
                case ApplicationMode.UpdateGDBSpreadsheet:
                    actionMode = true;
                    dbCompareMode = false;
                    ssCompareMode = true;
                    break;
            }

            // Both selections are cleared because the list is rebuilt for the new mode and earlier
            // checks would no longer match its items.
            _viewModel.SelectedOutputs.Clear();
            _viewModel.SelectedActions.Clear();

            _actionMode = actionMode;

            // Groups are taken by position, relying on the designer adding Standard first and
            // Extensions second.
            ListViewGroup standardGroup = lvwActionsOutputs.Groups[0];
            ListViewGroup extensionGroup = lvwActionsOutputs.Groups[1];

            if (actionMode)
            {
                lvwActionsOutputs.Items.Clear();
                // Processors are listed in ascending DisplayPriority; the dictionary's bool value
                // places an item in the Extensions group when true and Standard otherwise. For
                // example, UpdateGDBDatabase sets actionMode and dbCompareMode, so only action
                // processors with SupportsDBCompare appear.
                foreach (KeyValuePair<IDAActionProcessor, bool> proc in _viewModel.ActionProcessors.OrderBy(w => w.Key.DisplayPriority))
                {
                    IDAActionProcessor nextProc = proc.Key; 
                    // Compare modes need the matching compare support. With neither compare flag
                    // set, only baseline-capable processors appear. For example, CompareDatabase lists
                    // outputs whose SupportsDBCompare is true.
                    if ((dbCompareMode && nextProc.SupportsDBCompare) || (ssCompareMode && nextProc.SupportsSSCompare) || (!dbCompareMode && !ssCompareMode && nextProc.SupportsBaseline))
                    {
                        // Processors that require ArcFM are shown only when the view model reports
                        // ArcFM support.
                        if (!nextProc.RequiresArcFM || (_viewModel.SupportsArcFM))
                        {
                            ExtensionObject obj = new ExtensionObject(nextProc);
                            // The ExtensionObject in Tag carries the processor so ItemCheck can
                            // recover it by index.
                            ListViewItem lItem = new ListViewItem {Text = nextProc.Name, Tag = obj, Group = (proc.Value ? extensionGroup : standardGroup)};
                            lItem.SubItems.Add(nextProc.Description);
                            lvwActionsOutputs.Items.Add(lItem);
                        }
                    }
                }
            }

            if (outputMode)
            {
                lvwActionsOutputs.Items.Clear();

                foreach (KeyValuePair<IDAOutputProcessor, bool> proc in _viewModel.OutputProcessors.OrderBy(w => w.Key.DisplayPriority))
                {
                    IDAOutputProcessor nextProc = proc.Key; 

                    if ((dbCompareMode && nextProc.SupportsDBCompare) || (ssCompareMode && nextProc.SupportsSSCompare) || (!dbCompareMode && !ssCompareMode && nextProc.SupportsBaseline))
                    {
                        if (!nextProc.RequiresArcFM || (_viewModel.SupportsArcFM))
                        {
                            ExtensionObject obj = new ExtensionObject(nextProc);
                            ListViewItem lItem = new ListViewItem { Text = nextProc.Name, Tag = obj, Group = (proc.Value ? extensionGroup : standardGroup) };
                            lItem.SubItems.Add(nextProc.Description);
                            lvwActionsOutputs.Items.Add(lItem);
                        }
                    }
                }
            }
        }

        private void listOutputs_ItemCheck(object sender, ItemCheckEventArgs e)
        {

        }

        private void listActions_ItemCheck(object sender, ItemCheckEventArgs e)
        {

        }

        private void lvwActionsOutputs_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // e.NewValue is the state the item is about to take; the item's Checked value has not
            // changed yet when this runs.
            if (_actionMode)
            {
                // In action mode only one action may stay checked: every other checked item is
                // unchecked, and each of those changes raises ItemCheck again, removing that
                // action from SelectedActions.
                for (int i = 0; i < lvwActionsOutputs.CheckedItems.Count; i++)
                {
                    ListViewItem lItem = lvwActionsOutputs.CheckedItems[i];
                    if (lItem.Index != e.Index)
                    {
                        lItem.Checked = false;
                    }
                }
                if (e.NewValue == CheckState.Checked)
                    _viewModel.SelectedActions.Add(((ExtensionObject)(lvwActionsOutputs.Items[e.Index].Tag)).Processor as IDAActionProcessor);
                else _viewModel.SelectedActions.Remove(((ExtensionObject)(lvwActionsOutputs.Items[e.Index].Tag)).Processor as IDAActionProcessor);
            }
            else
            {
                // Output mode allows any number of checked items, each added or removed
                // individually.
                if (e.NewValue == CheckState.Checked)
                    _viewModel.SelectedOutputs.Add(((ExtensionObject)(lvwActionsOutputs.Items[e.Index].Tag)).Processor as IDAOutputProcessor);
                else _viewModel.SelectedOutputs.Remove(((ExtensionObject)(lvwActionsOutputs.Items[e.Index].Tag)).Processor as IDAOutputProcessor);
            }
        }

        private void lvwActionsOutputs_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            
        }

        private void lvwActionsOutputs_ItemActivate(object sender, EventArgs e)
        {
           
        }

        private void lvwActionsOutputs_Click(object sender, EventArgs e)
        {

        }

        private void lvwActionsOutputs_MouseClick(object sender, MouseEventArgs e)
        {
            // The hit test tells whether the click landed on the item's text rather than its
            // checkbox; clicks on the checkbox are toggled by the ListView itself.
            ListViewHitTestInfo info = lvwActionsOutputs.HitTest(e.Location);
            if (info.Item != null)
            {
                if (info.Location == ListViewHitTestLocations.Label)
                {
                    // Toggling Checked raises ItemCheck, so a label click updates the view model's
                    // selections just as a checkbox click does.
                    info.Item.Checked = !info.Item.Checked;
                }
            }
        }
    }
}
