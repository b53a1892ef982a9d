using System;
using Zenrotro;
using Zenrotro.Data;

namespace VideoPlugin
{
    public partial class VideoRender
    {
        /// <summary>
        /// 视频显示: a picture session in area areaID_ over the texture the player decodes the frames
        /// into (TEXTURE_STREAM, as for GIF), with the parameters' source area and fill type. Its
        /// effect times are 0, so the renderer does not end the item: the video's own timing does
        /// (PlayFinishOnce).
        /// </summary>
        private unsafe void VideoShow()
        {
            VideoPlayer.VideoSession* session = (VideoPlayer.VideoSession*)videoID_;
            Frame frameNode = Node.GetFrameNode(videoNode_.tree_node_);
            if ((void*)session == null || frameNode == null)
            {
                return;
            }

            D3DRenderer.Effect[] effects = new D3DRenderer.Effect[3];
            effects[0].type = videoParam_.DisplayEffect;
            effects[1].type = videoParam_.ClearEffect;
            D3DRenderer.Rect[] rect = new D3DRenderer.Rect[2];
            rect[0].x = frameNode.X;
            rect[0].y = frameNode.Y;
            rect[0].w = frameNode.ContentSize.Width;
            rect[0].h = frameNode.ContentSize.Height;
            rect[1].x = (int)videoParam_.VideoShowArea_VP.x;
            rect[1].y = (int)videoParam_.VideoShowArea_VP.y;
            rect[1].w = (int)videoParam_.VideoShowArea_VP.w;
            rect[1].h = (int)videoParam_.VideoShowArea_VP.h;

            // As for GIF, the session receives the address of a variable holding the texture.
            IntPtr texture = session->texture;
            picSession_ = D3DRenderer.CreatePictureSession((int)D3DRenderer.StreamFormat.TEXTURE_STREAM, (IntPtr)(&texture), 4, effects, rect);
            videoParam_.PicSession = picSession_;
            D3DRenderer.AddPictureSession(areaID_, picSession_, 0);
            D3DRenderer.UpdatePictureSessionFillType(areaID_, picSession_, videoParam_.FillType_VP);
        }
    }
}
