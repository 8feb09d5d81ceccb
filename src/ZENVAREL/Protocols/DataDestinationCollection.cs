using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Protocols
{
    /// <summary>
    /// The destinations of a source's data, each registered under the interface it receives data through.
    /// Registering (UI thread) and invoking (reading thread) may happen at the same time.
    /// </summary>
    public class DataDestinationCollection
    {
        private readonly List<(Type Interface, object Destination, object Owner)> m_Destinations = new List<(Type, object, object)>();

        public void Register<T>(T Destination, object Owner = null) where T : class
        {
            lock (m_Destinations)
            {
                m_Destinations.Add((typeof(T), Destination, Owner));
            }
        }

        /// <summary>
        /// Removes every registration of the destination, and every one it owns.
        /// </summary>
        public void RemoveAllInterfaces(object Destination)
        {
            lock (m_Destinations)
            {
                m_Destinations.RemoveAll(x => x.Destination == Destination || x.Owner == Destination);
            }
        }

        public void Invoke<T>(Action<T> fnAction) where T : class
        {
            T[] aDestinations;
            lock (m_Destinations)
            {
                aDestinations = m_Destinations.Where(x => x.Interface == typeof(T)).Select(x => (T)x.Destination).ToArray();
            }
            foreach (T Destination in aDestinations)
            {
                fnAction(Destination);
            }
        }
    }
}
