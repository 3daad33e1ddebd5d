using System;
using mtclass;

namespace AutoRip
{
    /// <summary>
    /// Config context d'enregistrement automatique
    /// </summary>
    public class RippingContextConfig : IRippingContextConfig, IDisposable
    {
        public RippingContextConfig()
        {
        }

        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// Libère les ressources
        /// </summary>
        virtual protected void Dispose(bool b)
        {
            // Only the disposing path does anything, and there is no finalizer, so nothing
            // unmanaged is released here.
            if (b)
            {
                this.ReleaseManaged();
            }
        }

        /// <summary>
        /// Calling this more than once is harmless because the release it runs is empty.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Arrête l'enregistrement si la TRP est trop longue
        /// </summary>
        virtual unsafe public bool StopIfTrackIsTooLong
        {
            // Read from the global RS config on every get; this object caches nothing, so a config
            // change shows up on the next read.
            get
            {
                return Module1.GetStopIfTrackIsTooLong(Module1.GetRSConfig());
            }
        }

        /// <summary>
        /// Délai en seconde pour déterminer quand stopper l'enregistrement
        /// </summary>
        virtual unsafe public int StopIfTrackIsLongerThan
        {
            // The native value is cast to a 32-bit int. Per the summary it is a number of seconds.
            get
            {
                return (Int32)Module1.GetStopIfTrackIsLongerThan(Module1.GetRSConfig());
            }
        }

        /// <summary>
        /// Arrête l'enregistrement si la radio est situe en zone "far east"
        /// </summary>
        virtual unsafe public bool StopIfStationIsFarEast
        {
            get
            {
                return Module1.GetStopIfStationIsFarEast(Module1.GetRSConfig());
            }
        }
    }
}
