using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;

namespace SceneNodePlugin
{
    /// <summary>
    /// 场景渲染: one area session over the whole screen below the frames (layer 1; a global scene,
    /// under every programme, layer 0), with the scene's border and its background colour or image
    /// as one still picture. ShowWindow only creates it when the scene is shown (a global scene at
    /// Play) and removes it with the scene, so it is drawn here at once. The global-scene plug-in
    /// renders through it too.
    /// </summary>
    class SceneRender : IAreaRender
    {
        private IntPtr area_session_ = IntPtr.Zero;
        private IntPtr picture_session_ = IntPtr.Zero;
        private uint render_id_;

        public SceneRender(Scene scene)
        {
            bool global = scene.Type == "GlobalScene";
            D3DRenderer.Frame frame = new D3DRenderer.Frame();
            frame.frame_image = "";
            if (scene.FrameHeight > 0)
            {
                frame.frame_image = HAppConfig.GetStartupPath() + scene.GetAttribute2String("frameImage");
                frame.effect = (D3DRenderer.FrameEffect)scene.GetAttribute2Int("frameEffct");
                // SceneClient stores the speed list index, 0 for speed 1; GlobalSceneClient the speed.
                frame.speed = scene.GetAttribute2Int("frameSpeed") + (global ? 0 : 1);
                frame.pixel_height = scene.FrameHeight;
            }
            Size size = scene.Size;
            area_session_ = D3DRenderer.CreateAreaSession(0, 0, size.Width, size.Height, scene.GetAttribute2Int("alpha") * 255 / 100, global ? 0 : 1, frame);
            render_id_ = D3DRenderer.RegisterAreaSession(area_session_);

            using (Bitmap background = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(background))
                {
                    g.Clear(Color.FromArgb(scene.GetAttribute2Int("bg_color") | unchecked((int)0xFF000000)));
                    string image_file = scene.GetAttribute2String("bg_image");
                    if (scene.GetAttribute2String("background_mode") == "image" && File.Exists(image_file))
                    {
                        using (Image image = Image.FromFile(image_file))
                        {
                            g.DrawImage(image, 0, 0, size.Width, size.Height);
                        }
                    }
                }
                // A still picture: no effect and no hold, so the renderer never reports it finished.
                D3DRenderer.Effect[] effects = new D3DRenderer.Effect[3];
                D3DRenderer.Rect[] rects = new D3DRenderer.Rect[2];
                rects[0].w = rects[1].w = size.Width;
                rects[0].h = rects[1].h = size.Height;
                BitmapData data = background.LockBits(new Rectangle(0, 0, size.Width, size.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                D3DRenderer.RGB_Stream rgb_stream = new D3DRenderer.RGB_Stream();
                rgb_stream.width = data.Width;
                rgb_stream.height = data.Height;
                rgb_stream.pitch = (uint)(data.Stride * 4);
                rgb_stream.stream = data.Scan0;
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(rgb_stream));
                Marshal.StructureToPtr(rgb_stream, ptr, false);
                picture_session_ = D3DRenderer.CreatePictureSession((int)D3DRenderer.StreamFormat.RGB_STREAM, ptr, Marshal.SizeOf(rgb_stream), effects, rects);
                D3DRenderer.AddPictureSession(render_id_, picture_session_, 0);
                background.UnlockBits(data);
                Marshal.FreeHGlobal(ptr);
            }
        }

        public RenderState RenderState
        {
            get { return RenderState.RenderAll; }
        }

        public event AreaRenderFinishEventHandler OnAreaRenderFinish;

        public void Start(uint render_id)
        {
        }

        public void Preview(uint render_id)
        {
        }

        public void PlayNext()
        {
        }

        public void Pause()
        {
        }

        public void Stop()
        {
        }

        public void SizeChanged(Size new_size)
        {
        }

        public void Remove()
        {
            if (area_session_ == IntPtr.Zero)
            {
                return;
            }
            D3DRenderer.RemovePictureSession(render_id_, picture_session_);
            D3DRenderer.FreePictureSession(picture_session_);
            D3DRenderer.UnRegisterAreaSession(render_id_);
            D3DRenderer.FreeAreaSession(area_session_);
            area_session_ = IntPtr.Zero;
        }
    }
}
