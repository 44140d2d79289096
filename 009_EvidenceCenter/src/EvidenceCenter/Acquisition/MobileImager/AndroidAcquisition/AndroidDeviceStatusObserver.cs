/*
 * Lets a subclass react to an AndroidDevice connecting, disconnecting, needing authorization or
 * needing a backup start by overriding virtual handlers, which do nothing by default.
 * SubscribeForDeviceEvents attaches all four handlers to one device and UnsubscribeForDeviceEvents
 * detaches them. Calls should be paired per device, because subscribing twice adds each handler
 * twice.
 */
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AdbMessages;
using EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition.AuthenticationMessages;

namespace EvidenceCenter.Acquisition.MobileImager.AndroidAcquisition
{
    public abstract class AndroidDeviceStatusObserver
    {
        protected virtual void AndroidDeviceNeedStartBackup(AndroidDevice androidDevice)
        {}

        protected virtual void AndroidDeviceNeedAuth(AndroidDevice androidDevice)
        {}

        protected virtual void AndroidDeviceDisconnect(AndroidDevice androidDevice)
        {}

        protected virtual void AndroidDeviceOnConnected(AndroidDevice device)
        {
            
        }
        
        internal void SubscribeForDeviceEvents(AndroidDevice androidDevice)
        {
            androidDevice.Connected       += AndroidDeviceOnConnected;
            androidDevice.Disconnect      += AndroidDeviceDisconnect;
            androidDevice.NeedAuth        += AndroidDeviceNeedAuth;
            androidDevice.NeedStartBackup += AndroidDeviceNeedStartBackup;
        }

        /// <summary>
        /// Removing a handler that was never added leaves the event unchanged.
        /// </summary>
        internal void UnsubscribeForDeviceEvents(AndroidDevice androidDevice)
        {
            androidDevice.Connected       -= AndroidDeviceOnConnected;
            androidDevice.Disconnect      -= AndroidDeviceDisconnect;
            androidDevice.NeedAuth        -= AndroidDeviceNeedAuth;
            androidDevice.NeedStartBackup -= AndroidDeviceNeedStartBackup;
        }
    }
}
