using System.Collections.Generic;


namespace Configurator.TabCameras.TabConnection.PtzTours
{
    /// <summary>
    /// Interface that provides a way to manage PTZ tours
    /// </summary>
    internal interface IPtzToursProvider
    {
        /// <summary>
        /// Loads all added tours
        /// </summary>
        IEnumerable<PtzTourVm> LoadTours();

        /// <summary>
        /// Apply and Save Tours 
        /// </summary>
        /// <param name="tourVms"></param>
        void SaveTours(IEnumerable<PtzTourVm> tourVms);
    }
}
