using System;
using System.ComponentModel;

namespace ZENVAREL.Storage {
	/// <summary>
	/// Class containing an element of mapping data. Implements the INotifyPropertyChanged interface
	/// </summary>
	internal class MappingData : INotifyPropertyChanged {
		private bool m_bShow;								// indicates if this node is to be displayed on the output
		private string m_strName;							// this Node name
		private string m_strLatitude;						// this Latitude
		private string m_strLongitude;						// this Longitude

		public MappingData( string strName, string strLatitude, string strLongitude ) {
			// Every node starts out displayed.
			m_bShow = true;
			m_strName = strName;
			m_strLongitude = strLongitude;
			m_strLatitude = strLatitude;
		}

		/// <summary>
		/// Getter for the name property
		/// </summary>
		public string Name {
			// Name has no setter, so it is fixed at construction and never raises PropertyChanged.
			get {
				return m_strName;
			}
		}

		/// <summary>
		/// Getter and setter for the latitude
		/// </summary>
		public string Latitude {
			get {
				return m_strLatitude;
			}

			set {
				// Case-insensitive: a value that differs only in letter case counts as unchanged,
				// so the old casing is kept and no event is raised.
				if( !string.Equals( this.Latitude, value, StringComparison.OrdinalIgnoreCase ) ) {
					m_strLatitude = value;
					NotifyPropertyChanged( "Latitude" );
				}
			}
		}

		/// <summary>
		/// Getter and setter for Longitude
		/// </summary>
		public string Longitude {
			get {
				return m_strLongitude;
			}

			set {
				if( !string.Equals( this.Longitude, value, StringComparison.OrdinalIgnoreCase ) ) {
					m_strLongitude = value;
					NotifyPropertyChanged( "Longitude" );
				}
			}
		}
		public bool Show {
			get {
				return m_bShow;
			}

			set {
				// Raise only on an actual change.
				if( m_bShow != value ) {
					m_bShow = value;
					NotifyPropertyChanged( "Show" );
				}
			}
		}
		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged( String strProperty ) {
			// With no subscribers the event is skipped.
			if( PropertyChanged != null ) {
				PropertyChanged( this, new PropertyChangedEventArgs( strProperty ) );
			}
		}
	}
}
