/*
 * Describes the "Video" area node, which creates one VideoParam when it is built, holds the
 * VideoRender attached to it, and works out its play duration from its StartTime, EndTime and
 * RT_Value attributes.
 */
using System;
using System.Security.Cryptography;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Translation;
using VideoPlugin;


namespace VideoPlugin
{
    public class VideoNode:Area
    {
        /// <summary>
        /// This is created once per node and shared by reference with any VideoRender built from
        /// this node, so play state that the render writes here can be read through VideoParam_VP.
        /// </summary>
        private VideoParam videoParam_;

        private VideoRender videoRender_;	// for rendering the media
        
        public override string Type
        {
            get
            {
                return "Video";
            }
        }

        public VideoParam VideoParam_VP
        {
            get
            {
                return videoParam_;
            }
        }
        public VideoRender VideoRender_VR
        {
            set
            {
                videoRender_ = value;
            }
            get
            {
                return videoRender_;
            }
        }
        public VideoNode()
        {
            Name = LanguageManager.Instance.Tr("VideoPlugin", "Video");
            this.videoParam_ = new VideoParam();

        }

        public override Node Clone()
        {
            VideoNode node = new VideoNode();
            base.Copy(node);
            // The render is built from the copy, so it uses the copy's
            // VideoParam and also becomes the copy's VideoRender_VR.
            node.videoRender_ = new VideoRender(node);
            return node;

        }
		/// <summary>
		/// The clip length is multiplied by the repeat count, where a value below 1 counts as 1,
		/// and then by 10; for example StartTime 2, EndTime 7 and RT_Value 0 give 1 * 5 * 10 = 50.
		/// </summary>
		public override int Duration() {
			int start = GetAttribute2Int("StartTime");
			int end = GetAttribute2Int("EndTime");
			int repeatTimes = GetAttribute2Int("RT_Value");
			if (repeatTimes < 1)
				repeatTimes = 1;
			int total = repeatTimes * (end - start) * 10;
			return total;
		}
    }
}
