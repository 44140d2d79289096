using System;

namespace FaceRegWrapper
{
    /// <summary>
    /// Describes one detected face as a pixel rectangle plus detection results. The four feature
    /// results start as Skipped until a detector sets them.
    /// </summary>
    public sealed class ExtractedFace
    {
        /// <summary>
        /// Left X-coordinate of the face.
        /// </summary>
        public Int32 left;
        /// <summary>
        /// Top Y-coordinate of the face.
        /// </summary>
        public Int32 top;
        /// <summary>
        /// Width of the face in pixels.
        /// </summary>
        public Int32 width;
        /// <summary>
        /// Height of the face in pixels.
        /// </summary>
        public Int32 height;
        /// <summary>
        /// Frontal/profile face detection result.
        /// </summary>
        public Boolean frontalFace;
                /// <summary>
        /// Face example probability, from 0 to 100
        /// </summary>
        public Int32 probability;

        /// <summary>
        /// Eyes detection result.
        /// </summary>
        public FacialFeature eyeDetection = FacialFeature.Skipped;
        /// <summary>
        /// Nose detection result.
        /// </summary>
        public FacialFeature noseDetection = FacialFeature.Skipped;
        /// <summary>
        /// Mouth detection result.
        /// </summary>
        public FacialFeature mouthDetection = FacialFeature.Skipped;
        /// <summary>
        /// Skin detection result.
        /// </summary>
        public FacialFeature skinDetection = FacialFeature.Skipped;
    };
}
