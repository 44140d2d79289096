namespace EvidenceCenter.Base.Hardware
{
    using System;

    public static class ComputerConfiguration
    {
        private const int MaxNumberOfAssignableCpu = 32;

        public static int CoreCount
        {
            get
            {
                return Environment.ProcessorCount;
            }
        }

        /// <summary>
        /// Affinity mask with every core but core 0, leaving core 0 free. With 4 cores the bits
        /// 1..3 are set, 2+4+8 = 14 (0b1110).
        /// </summary>
        public static IntPtr WorkerAffinityMask
        {
            get
            {
                int numberOfCpu = CoreCount;

                // One core cannot be left out, and from 32 cores on the int shifts would overflow,
                // so in both cases all cores are allowed.
                if (numberOfCpu == 1 || numberOfCpu >= MaxNumberOfAssignableCpu)
                {
                    return NoRestrictionsAffinity;
                }

                int affinity = 0;
                for (int i = 1; i < numberOfCpu; i++)
                {
                    affinity += 1 << i;
                }

                return new System.IntPtr(affinity);
            }
        }

        /// <summary>
        /// -1 sets every bit of the mask, which allows all processors.
        /// </summary>
        public static IntPtr NoRestrictionsAffinity
        {
            get
            {
                return new IntPtr(-1);
            }
        }
    }
}
