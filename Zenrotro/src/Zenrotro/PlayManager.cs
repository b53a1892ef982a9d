/*
 * Plays the child scenes of a screen tree node one at a time through ShowWindow. A scene ends
 * either when a one-second WinForms timer reaches its fixed duration or when ShowWindow raises its
 * render-finished event into ScenePlayFinish. Play() picks the screen from the current tree
 * selection and starts at the first playable child. Pause and Stop change the status, and
 * PlayNext/PlayPrevious step through the children with wrap-around. Play(int) sets the shared
 * scene_index_, duration_ and play_mode_, which the timer and the finish handler then read. Each
 * action also toggles the Play, Pause and Stop buttons on RvMain.
 */
using System.Windows.Forms;
using Zenrotro.Data;
using System;

namespace Zenrotro
{
    class PlayManager
    {
        private static PlayManager instance_;

        /// <summary>
        /// Created on first access, so the constructor's event and timer hookup runs once.
        /// </summary>
        public static PlayManager Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new PlayManager();
                }
                return instance_;
            }
        }

        private Timer play_timer_ = new Timer();
        private int duration_;              //场景播放时长
        /// <summary>
        /// In fixed-time mode this counts timer seconds; in the other mode it counts completed
        /// replays of the current scene.
        /// </summary>
        private int play_time_ = -1;       //当前场景播放了的时间和
        private Data.Scene.EN_PlayMode play_mode_ = Data.Scene.EN_PlayMode.EN_FixedTime; //场景播放模式
        private TreeNode screen_tree_node_; //屏幕节点,本程序用N个场景，没有用节目单，直接用屏幕来替代节目
        private int scene_index_;           //场景序号
        private PlayStatus play_status_ = PlayStatus.PLAY_MODEL_STOP;      //播放器当前状态， 暂停，播放，停止状态
        /// <summary>
        /// True when the screen's first child is a global scene; index 0 is then left out of the
        /// rotation, and wrapping goes to 1.
        /// </summary>
        private bool global_scene_added_;
        /// <summary>
        /// Tree selection captured when playback starts, restored by Stop.
        /// </summary>
        private TreeNode select_tree_node_ = null;

        private PlayManager()
        {
            ShowWindow.Instance.SceneRenderFinishEventHandler += ScenePlayFinish;
            play_timer_.Tick += PlayTimerTick;
            // One tick is one second of play_time_.
            play_timer_.Interval = 1000;
            play_timer_.Stop();
        }


        /// <summary>
        /// Counts only while playing in fixed-time mode, so pausing freezes the clock. With
        /// duration 10, tick 9 calls ScenePlayFinish, which returns because 9 &lt; 10; tick 10
        /// advances the scene.
        /// </summary>
        private void PlayTimerTick(object sender, EventArgs e)
        {
            if (play_mode_ == Zenrotro.Data.Scene.EN_PlayMode.EN_FixedTime
                && play_status_ == PlayStatus.PLAY_MODEL_PLAYING)
            {
                ++play_time_;
                if (play_time_ >= duration_ - 1)
                {//定时
                    ScenePlayFinish();
                }
            }
        }

        /// <summary>
        /// In fixed-time mode a render-finished event is ignored until the timer count reaches
        /// duration_. Otherwise duration_ is a replay count: with duration 3, the first two
        /// finishes replay the scene (play_time_ 1, 2) and the third advances.
        /// </summary>
        public void ScenePlayFinish()
        {
            if (screen_tree_node_ == null)
            {
                return;
            }

            if (play_mode_ == Zenrotro.Data.Scene.EN_PlayMode.EN_FixedTime)
            {
                if (play_time_ < duration_)
                {
                    return;
                }
            }
            else
            {
                if (play_time_ + 1 < duration_)
                {
                    ++play_time_;
                    Play(scene_index_);
                    return;
                }
            }

            // Moves to the next index, wrapping to 1 or 0, until Play succeeds. The counter i
            // limits the search to about one pass, so a screen with no playable scene ends the
            // loop.
            var i = 0;
            do
            {
                if (screen_tree_node_.Nodes.Count > scene_index_ + 1)
                {
                    ++scene_index_;
                }
                else if (global_scene_added_)
                {
                    scene_index_ = 1;
                }
                else
                {
                    scene_index_ = 0;
                }
            } while (i++ < screen_tree_node_.Nodes.Count && !Play(scene_index_));

            // Reset for the new scene, even when the search found nothing playable.
            play_time_ = 0;
            System.Console.WriteLine("ScenePlayFinish scene_index_ = {0}", scene_index_);
        }

        /// <summary>
        /// Returns true only if the child at index carries a Scene with positive Duration() and
        /// PlayeTime and PlayFinish reports false. The current scene is removed and the mode and
        /// duration are overwritten before the PlayeTime check.
        /// </summary>
        private bool Play(int index)
        {
            if (screen_tree_node_ != null
                && index < screen_tree_node_.Nodes.Count)
            {
                Zenrotro.Data.Scene scene = screen_tree_node_.Nodes[index].Tag as Zenrotro.Data.Scene;
                if (scene != null && scene.Duration() > 0)
                {
                    ShowWindow.Instance.RemoveScene();

                    play_mode_ = scene.PlayMode;
                    duration_ = scene.PlayeTime;

                    if (duration_ <= 0)
                    {
                        return false;
                    }

                    ShowWindow.Instance.SelectTreeNodeChang(screen_tree_node_.Nodes[index]);

                    // A true PlayFinish right after selecting counts as a failure, so callers move
                    // to the next index.
                    return !ShowWindow.Instance.PlayFinish();
                }
            }

            return false;
        }

        public void Play()
        {
            D3DRenderer.SetPlayStatus(D3DRenderer.PlayStatus.PLAY_MODEL_PLAYING);
            // A paused player resumes through PauseRender and keeps its index and time; any other
            // status rebuilds playback from the current selection.
            if (play_status_ != PlayStatus.PLAY_MODEL_PAUSE)
            {
                ShowWindow.Instance.RemoveScene();
                ShowWindow.Instance.RemoveGlobalScene();

                this.select_tree_node_ = RvMain.Instance.NodeView.SelectedNode;
                this.screen_tree_node_ = Node.GetScreenTreeNode(RvMain.Instance.NodeView.SelectedNode);
                if (screen_tree_node_ != null && screen_tree_node_.Nodes.Count > 0)
                {
                    var scene = screen_tree_node_.Nodes[0].Tag as Zenrotro.Data.Scene;
                    // A global first child is added to ShowWindow separately, and the rotation
                    // starts at 1.
                    if (scene.GlobalScene)
                    {
                        global_scene_added_ = true;
                        scene_index_ = 1;
                        ShowWindow.Instance.AddGlobalScene(screen_tree_node_.Nodes[0]);
                    }
                    else
                    {
                        global_scene_added_ = false;
                        scene_index_ = 0;
                    }

                    // Scans forward once with no wrap; if nothing plays, scene_index_ ends at
                    // Nodes.Count, and the next advance wraps.
                    while (scene_index_ < screen_tree_node_.Nodes.Count)
                    {
                        if (Play(scene_index_))
                        {
                            break;
                        }
                        ++scene_index_;
                    }

                    play_time_ = 0;
                }
            }
            else
            {
                ShowWindow.Instance.PauseRender();
            }

            // Status and timer are set even when no screen or scene was found.
            play_status_ = PlayStatus.PLAY_MODEL_PLAYING;
            play_timer_.Start();
            RvMain.Instance.PlayBtn.Enabled = false;
            RvMain.Instance.PauseBtn.Enabled = true;
            RvMain.Instance.StopBtn.Enabled = true;
        }

        public PlayStatus Status
        {
            get { return play_status_; }
        }

        public void Pause()
        {
            play_status_ = PlayStatus.PLAY_MODEL_PAUSE;
            D3DRenderer.SetPlayStatus(D3DRenderer.PlayStatus.PLAY_MODEL_PAUSE);
            ShowWindow.Instance.PauseRender();
            RvMain.Instance.PlayBtn.Enabled = true;
            RvMain.Instance.PauseBtn.Enabled = false;
            RvMain.Instance.StopBtn.Enabled = true;
        }

        public void Stop()
        {
            // A null screen node makes ScenePlayFinish, PlayNext and PlayPrevious return early.
            this.screen_tree_node_ = null;
            play_status_ = PlayStatus.PLAY_MODEL_STOP;
            ShowWindow.Instance.RemoveScene();
            ShowWindow.Instance.RemoveGlobalScene();
            ShowWindow.Instance.SelectTreeNodeChang(select_tree_node_);
            D3DRenderer.SetPlayStatus(D3DRenderer.PlayStatus.PLAY_MODEL_STOP);

            play_timer_.Stop();
            RvMain.Instance.PlayBtn.Enabled = true;
            RvMain.Instance.PauseBtn.Enabled = false;
            RvMain.Instance.StopBtn.Enabled = false;
        }

        public void PlayNext()
        {
            if (screen_tree_node_ == null)
            {
                return;
            }
            // Resumes first through Play(), which takes the pause branch and keeps the current
            // index.
            if (Status == PlayStatus.PLAY_MODEL_PAUSE)
            {
                this.Play();
            }
            // Same wrap search as ScenePlayFinish, without waiting for the duration.
            var i = 0;
            do
            {
                if (screen_tree_node_.Nodes.Count > scene_index_ + 1)
                {
                    ++scene_index_;
                }
                else if (global_scene_added_)
                {
                    scene_index_ = 1;
                }
                else
                {
                    scene_index_ = 0;
                }
            } while (i++ < screen_tree_node_.Nodes.Count && !Play(scene_index_));
            play_time_ = 0;
        }

        public void PlayPrevious()
        {
            if (screen_tree_node_ == null)
            {
                return;
            }

            if (Status == PlayStatus.PLAY_MODEL_PAUSE)
            {
                this.Play();
            }

            var i = 0;
            do
            {
                // With a global scene, index 1 wraps to the last child: with 4 children, 1 goes to
                // 3.
                if (global_scene_added_)
                {
                    if (scene_index_ > 1)
                    {
                        --scene_index_;
                    }
                    else
                    {
                        scene_index_ = screen_tree_node_.Nodes.Count - 1;
                    }
                }
                else if (scene_index_ > 0)
                {
                    --scene_index_;
                }
                else
                {
                    scene_index_ = screen_tree_node_.Nodes.Count - 1;
                }
            } while (i++ < screen_tree_node_.Nodes.Count && !Play(scene_index_));
            play_time_ = 0;
        }
    }
}
