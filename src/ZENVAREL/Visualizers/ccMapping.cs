/*
 * Shows named locations as numbered pins on a static map image. Markers arrive through the
 * ILocationHandler methods, are handed to the UI thread, and are kept in a binding list that also
 * feeds the grid, where the user can switch each one on or off. A list change, a resize or the
 * refresh button only marks the map dirty. The 500 ms timer then rebuilds the map request URL from
 * the shown entries and loads it into the picture box, but no more often than the configured
 * interval. The shared map configuration supplies the API key and that interval.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using InterfacePanelCore;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Protocols.UI;
using ZENVAREL.ProtocolHandlers;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.Storage;
using System.Threading.Tasks;

namespace ZENVAREL.Visualizers
{
    [InterfaceDesigner.InterfaceControl("VIS_Mapping", "Mapping", typeof(Properties.Resources)),
    SerialVisualizer("VIS_Mapping", "Mapping", "Mapping", "ZENVAREL.Properties.Resources", LargeIconResource = "Mapping48", Description = "VIS_Mapping_Description"),
    Visualizer(VisualizerId, "Mapping"),
    VisualizerResource(typeof(Properties.Resources), Name = "VIS_Mapping", Description = "VIS_Mapping_Description", Icon = "Mapping1"),
    VisualizerDocumentation("https://docs.example/documentation/mapping/")]
    public partial class ccMapping : ccSerialVisualizer, ILocationHandler
    {
        public const string VisualizerId = "Mapping";

        /// <summary>
        /// Starts as a local default so the timer and the key dialog have a configuration before a
        /// shared data manager is attached; AttachSharedDataManager replaces it with the shared
        /// store.
        /// </summary>
        private MapConfiguration m_SharedConfiguration = new MapConfiguration();

        /// <summary>
        /// Marker handlers queue their list edits on this scheduler so the binding list, and the
        /// grid bound to it, are only changed on the thread that built the control.
        /// </summary>
        private readonly TaskScheduler m_Scheduler;

        private const int c_nShowColumn = 0;
        private const int c_nNameColumn = 1;
        private const int c_nLatitudeColumn = 2;
        private const int c_nLongitudeColumn = 3;

        /// <summary>
        /// Entries are matched by name, ignoring case, in SetMarker and ClearMarkers, so a name
        /// appears at most once unless the grid adds duplicates.
        /// </summary>
        private BindingList<MappingData> m_LocationList = new BindingList<MappingData>();
        /// <summary>
        /// Set by every list change, resize or refresh click and cleared only by UpdateMap; the
        /// timer redraws only while it is set.
        /// </summary>
        private bool m_bMapDirty = false;
        /// <summary>
        /// MinValue makes the elapsed time huge, so the first dirty tick always passes the interval
        /// check.
        /// </summary>
        private DateTime m_dtLastMapUpdate = DateTime.MinValue;
        public ccMapping()
        {
            InitializeComponent();

            // Captured on the thread that constructs the control, so tasks started on it run back
            // on that thread.
            m_Scheduler = TaskScheduler.FromCurrentSynchronizationContext();

            AddControls(toolStrip1);
            MainToolStrip = toolStrip1;
            HelpPath = "mapping/";

            UpdateControls();

            m_LocationList.ListChanged += m_LocationList_ListChanged;

            // The four columns come from the designer; without this the binding would add a column
            // for each MappingData property. The lines below tie each designer column to its
            // property.
            dgvMapping.AutoGenerateColumns = false;

            dgvcShow.DataPropertyName = nameof(MappingData.Show);
            dgvcName.DataPropertyName = nameof(MappingData.Name);
            dgvcLatitude.DataPropertyName = nameof(MappingData.Latitude);
            dgvcLongitude.DataPropertyName = nameof(MappingData.Longitude);

            dgvMapping.DataSource = m_LocationList;
            pbMapping.LoadCompleted += pbMapping_LoadCompleted;

            SetDefaultSourceSelector(ccSourceSelector, ccChannelSelector);
        }

        protected override void AttachSharedDataManager(IDataStoreContainer SharedDataManager)
        {
            base.AttachSharedDataManager(SharedDataManager);

            // A null result is turned into an exception so the timer, UpdateMap and the key dialog
            // never work with a missing configuration.
            m_SharedConfiguration = SharedDataManager.TryFindOrCreateDataStore<MapConfiguration>(null);
            if (m_SharedConfiguration == null)
            {
                throw new InvalidOperationException("Unable to retrieve/create map configuration");
            }
        }

        /// <summary>
        /// Builds the request from the picture box size and the shown entries. For a 450x337 box
        /// with two shown entries the query ends
        /// "size=450,337&amp;pois=purple-1,lat,lon|yellow-2,lat,lon|". Colour and number come from
        /// the position in the whole list, so a hidden entry still uses one up: with entry 2 of 3
        /// hidden, the pins are purple-1 and orange-3. Both branches clear the dirty flag.
        /// </summary>
        private void UpdateMap()
        {
            if (pbMapping != null)
            {
                string[] PinColours = new string[]
                {
                    "purple",           // Default colour
                    "yellow",
                    "orange",
                    "green",
                    "blue"
                };

                // The server comes from the MapServerAddress app setting or a built-in default,
                // and the key is read on every call, so a key changed in the dialog applies to the
                // next request.
                string MapApiPath = (System.Configuration.ConfigurationManager.AppSettings["MapServerAddress"] ?? "http://open.mapquestapi.com/") + "staticmap/v4/getmap?key=" + m_SharedConfiguration.GetAPIKey() + "&";

                StringBuilder sbURL = new StringBuilder();
                sbURL.Append(MapApiPath);
                sbURL.Append("size=");
                sbURL.Append(Convert.ToString(pbMapping.Size.Width));
                sbURL.Append(",");
                sbURL.Append(Convert.ToString(pbMapping.Size.Height));
                sbURL.Append("&pois="); // The pois tag starts the list or marker locations

                int nCnt = 0;
                bool bPinsPlotted = false;
                foreach (MappingData mdEntry in m_LocationList)
                {
                    if (mdEntry != null && mdEntry.Show)
                    {
                        // Colours repeat every five positions, so the sixth entry is purple again.
                        sbURL.Append(PinColours[nCnt% PinColours.Length]);
                        sbURL.Append("-");
                        sbURL.Append((nCnt + 1).ToString()); // Marker number
                        sbURL.Append(",");
                        sbURL.Append(mdEntry.Latitude); // Latitude
                        sbURL.Append(",");
                        sbURL.Append(mdEntry.Longitude); // Longitude
                        sbURL.Append("|");
                        bPinsPlotted = true;
                    }
                    nCnt++;
                }

                if (bPinsPlotted)
                {
                    // LoadAsync returns at once and pbMapping_LoadCompleted finishes the job; the
                    // timestamp records when the request began, not when it ended.
                    pbMapping.LoadAsync(sbURL.ToString());
                    m_dtLastMapUpdate = DateTime.UtcNow;
                    m_bMapDirty = false;
                }
                else
                {
                    // With nothing shown, no request is made and the old image is dropped. The
                    // timestamp is left as it was, so a later pin can be drawn on the next tick.
                    pbMapping.Image = null;
                    m_bMapDirty = false;
                }
            }
        }

        private void pbMapping_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Mono does not paint a 24 bit image that covers the whole picture box: show a 32 bit copy.
            if (e.Error == null && !e.Cancelled)
            {
                // On success the downloaded image is swapped for a Bitmap copy and the original is
                // disposed; after an error or a cancel the box is left as the load left it.
                Image Loaded = pbMapping.Image;
                pbMapping.Image = new Bitmap(Loaded);
                Loaded.Dispose();
            }
        }

        private void m_LocationList_ListChanged(object sender, ListChangedEventArgs e)
        {
            MapDirty();
        }

        /// <summary>
        /// Only flags the change; the timer does the redraw, so a burst of marker updates leads to
        /// at most one request per interval.
        /// </summary>
        private void MapDirty()
        {
            m_bMapDirty = true;
        }

        [Category("Visualizer"),
        Description("Selects channels that will be shown on the plot"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChannelSelection SelectedChannels
        {
            get { return ccChannelSelector.SelectedChannels; }
        }

        protected override void AttachToSource(SerialSource NewSource)
        {
            if (NewSource != null)
            {
                // Registered as a location handler so the source calls SetMarker and ClearMarkers;
                // the channel tracker lets the selector list that source's channels.
                NewSource.DataDestinations.Register((ILocationHandler)this);

                ccChannelSelector.ActiveChannelTracker = NewSource.Services.GetService<IChannelTracker>();
            }

            UpdateControls();
        }

        protected override void ReleaseSource(SerialSource Source)
        {
            if (Source != null)
            {
                // Undoes the registration, but locations already collected stay in the list and on
                // the map.
                Source.DataDestinations.RemoveAllInterfaces(this);

                ccChannelSelector.ActiveChannelTracker = null;
            }

            UpdateControls();
        }

        private void UpdateControls()
        {
        }

        private void ccMapping_Resize(object sender, EventArgs e)
        {
            MapDirty();
        }

        private void tsbClearLocations_Click(object sender, EventArgs e)
        {
            // Clearing raises a reset ListChanged, so the next eligible tick finds no shown
            // entries and blanks the image.
            m_LocationList.Clear();
        }

        private void tsbRefreshMap_Click(object sender, EventArgs e)
        {
            MapDirty();
        }

        void ILocationHandler.SetMarker(IDataContext Context, string strChannel, string strName, string strLatitude, string strLongitude)
        {
            // The channel filter is checked on the calling thread; only the list lookup and edit
            // run on the UI scheduler.
            if (ccChannelSelector.SelectedChannels.IncludeChannel(strChannel))
            {
                Task.Factory.StartNew(
                    () =>
                    {
                        // Names match ignoring case, so "Car" and then "car" move the same entry
                        // instead of adding a second one. Coordinates are stored as the strings
                        // received.
                        var mdEntry = m_LocationList.FirstOrDefault(x => string.Equals(x.Name, strName, StringComparison.OrdinalIgnoreCase));

                        if (mdEntry == null)
                        {
                            m_LocationList.Add(new MappingData(strName, strLatitude, strLongitude));
                        }
                        else
                        {
                            mdEntry.Latitude = strLatitude;
                            mdEntry.Longitude = strLongitude;
                        }
                    }, 
                    CancellationToken.None,
                    TaskCreationOptions.PreferFairness,
                    m_Scheduler);

            }
        }

        void ILocationHandler.ClearMarkers(IDataContext Context, string strChannel, string strName)
        {
            if (ccChannelSelector.SelectedChannels.IncludeChannel(strChannel))
            {
                Task.Factory.StartNew(
                    () =>
                    {
                        // Matches are copied to a list first, because removing items from the
                        // binding list while enumerating it would break the enumeration.
                        var itemsToRemove = m_LocationList.Where(x => string.Equals(x.Name, strName, StringComparison.OrdinalIgnoreCase)).ToList();
                        foreach (var itemToRemove in itemsToRemove)
                        {
                            m_LocationList.Remove(itemToRemove);
                        }
                    },
                    CancellationToken.None,
                    TaskCreationOptions.PreferFairness,
                    m_Scheduler);

            }
        }

        void ILocationHandler.ClearMarkers(IDataContext Context, string strChannel)
        {
            if (ccChannelSelector.SelectedChannels.IncludeChannel(strChannel))
            {
                Task.Factory.StartNew(
                    () =>
                    {
                        // Empties the whole list, because entries do not record which channel
                        // added them.
                        m_LocationList.Clear();
                    },
                    CancellationToken.None,
                    TaskCreationOptions.PreferFairness,
                    m_Scheduler);

            }
        }

        private void tsbAPIKey_Click(object sender, EventArgs e)
        {
            using (frmAPIKey APIKeyForm = new frmAPIKey(m_SharedConfiguration))
            {
                APIKeyForm.ShowDialog(this);
            }
        }

        private void tmrUpdateMap_Tick(object sender, EventArgs e)
        {
            if (m_SharedConfiguration != null)
            {
                TimeSpan tsDeltaMapUpdate = DateTime.UtcNow - m_dtLastMapUpdate;
                // Without a custom key the interval is at least 10 seconds. For example, a
                // MaxUpdateInterval of 2 gives 10, but 2 is used as is when UseCustomAPIKey is
                // set. The check is strictly greater than, so exactly 10 s elapsed still waits one
                // more tick.
                int nMinInterval = m_SharedConfiguration.UseCustomAPIKey ? m_SharedConfiguration.MaxUpdateInterval : Math.Max(m_SharedConfiguration.MaxUpdateInterval, 10);
                if (m_bMapDirty && tsDeltaMapUpdate.TotalSeconds > nMinInterval)
                {
                    UpdateMap();
                }
            }
        }
    }
}
