/*
 * Holds the settings chosen in the acquisition wizard: the acquisition type plus separate disk,
 * mobile and cloud option objects. From these it works out whether the acquisition is physical.
 */
using EvidenceCenter.Acquisition.DiskImager;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Acquisition.CloudImager;

namespace EvidenceCenter.Forms.Acquisition {
	/// <summary>
	/// Стороннии модули работают через AcquisitionWizardOptions
	/// Не убирать эти интерфейсы
	/// </summary>
	public class AcquisitionWizardOptions : BaseWindowOptions {
        public AcquisitionType AcquisitionType;
		public DiskImagerProcessOptions DiskOptions;
		public MobileImagerOptions MobileOptions;
		private CloudImagerOptions _cloudOptions = null;
		/// <summary>
		/// Never returns null: a null field, even one set to null on purpose, is replaced on the
		/// next read by a new CloudImagerOptions(true).
		/// </summary>
		public CloudImagerOptions CloudOptions
		{
			get
			{
				if (_cloudOptions == null)
					_cloudOptions = new CloudImagerOptions(true);
				return _cloudOptions;
			}
			set { _cloudOptions = value; }
		}

		public AcquisitionWizardOptions() {
		}

		public AcquisitionWizardOptions(bool isDefault) : base(isDefault) {
		}

        public virtual bool IsPhysicalAcquisition
        {
            // Virtual so subclasses can widen the rule. True for a disk image in E01 or Raw
            // format, or for an Android mobile acquisition that uses root dd.
            get { return IsPhysicalDiskAcquisition || IsRootAndroidAcquisition; }
        }

        public bool IsRootAndroidAcquisition
        {
            get 
            {
                // A null MobileOptions gives false instead of throwing.
                return (AcquisitionType == AcquisitionType.Mobile
                        && MobileOptions != null
                        && MobileOptions.DeviceType == DeviceType.AndroidDevice 
                        && MobileOptions.UseRootDdAcquisition);
            }
        }

        private bool IsPhysicalDiskAcquisition
        {
            get
            {
                return (AcquisitionType == AcquisitionType.Disk
                        && DiskOptions != null
                        && (DiskOptions.ImageFormat == DiskImageWriteFormat.E01
                            || DiskOptions.ImageFormat == DiskImageWriteFormat.Raw));
            }
        }
    }
}
