using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace prileno.jalraLiaCommonLib.Helper
{
	/// <summary>
	/// Records a control as a video. While Started, a frame of the control is taken at the asked
	/// rate and kept in a temporary file. Stop (Stopped) writes the frames in the background into
	/// Filename, reporting ProgressChanged, then finishes the file (DoneButNotFinished) and ends
	/// with Done, or Error on a failure. The file is a Motion-JPEG AVI: the codec asked for
	/// ("wmv3") has no encoder on this system. Only one recording should run at a time
	/// (IsRecording).
	/// </summary>
	public class ScreenRecorder
	{
		public enum ScreenRecordingStatus
		{
			Idle,
			Started,
			Recording,
			Stopped,
			DoneButNotFinished,
			Done,
			Error
		}

		public delegate void StatusChangedEventHandler(object sender, ScreenRecordingStatus status, Exception exception);

		public event StatusChangedEventHandler StatusChanged;
		public event ProgressChangedEventHandler ProgressChanged;

		private static int m_RecordingCount;
		private static int m_RenderingCount;

		private string m_Filename;
		private Control m_Control;
		private Size m_Size;
		private int m_Fps;
		private ScreenRecordingStatus m_Status = ScreenRecordingStatus.Idle;
		private SynchronizationContext m_Context;
		private System.Windows.Forms.Timer m_FrameTimer;
		private string m_FramesFile;
		private FileStream m_Frames;
		private int m_FrameCount;
		private int m_MaxFrameSize;
		private DateTime m_StartTime;
		private TimeSpan m_Duration;

		/// <summary>
		/// size is the video size (the control's size when empty), fps the frames per second.
		/// </summary>
		public ScreenRecorder(string filename, Control control, Size size, int fps, string codec)
		{
			m_Filename = filename;
			m_Control = control;
			m_Size = (size.Width > 0 && size.Height > 0) ? size : control.Size;
			m_Fps = Math.Max(1, fps);
		}

		/// <summary>
		/// True while any recorder takes frames.
		/// </summary>
		public static bool IsRecording
		{
			get { return m_RecordingCount > 0; }
		}

		/// <summary>
		/// True while any recorder writes its video file.
		/// </summary>
		public static bool IsRendering
		{
			get { return m_RenderingCount > 0; }
		}

		public string Filename
		{
			get { return m_Filename; }
		}

		public ScreenRecordingStatus Status
		{
			get { return m_Status; }
		}

		/// <summary>
		/// Starts taking frames; call it on the thread that owns the control.
		/// </summary>
		public void Start()
		{
			m_Context = SynchronizationContext.Current;
			try
			{
				m_FramesFile = Path.GetTempFileName();
				m_Frames = new FileStream(m_FramesFile, FileMode.Create, FileAccess.ReadWrite);
			}
			catch (Exception ex)
			{
				SetStatus(ScreenRecordingStatus.Error, ex, false);
				return;
			}

			Interlocked.Increment(ref m_RecordingCount);
			m_StartTime = DateTime.Now;
			m_FrameTimer = new System.Windows.Forms.Timer();
			m_FrameTimer.Interval = Math.Max(1, 1000 / m_Fps);
			m_FrameTimer.Tick += new EventHandler(FrameTimer_Tick);
			SetStatus(ScreenRecordingStatus.Started, null, false);
			CaptureFrame();
			m_FrameTimer.Start();
		}

		/// <summary>
		/// Stops taking frames and writes the video in the background.
		/// </summary>
		public void Stop()
		{
			if (m_Status != ScreenRecordingStatus.Started)
				return;

			EndRecording();
			Interlocked.Increment(ref m_RenderingCount);
			SetStatus(ScreenRecordingStatus.Stopped, null, false);

			Thread worker = new Thread(Render);
			worker.IsBackground = true;
			worker.Start();
		}

		private void EndRecording()
		{
			m_FrameTimer.Stop();
			m_FrameTimer.Dispose();
			m_Duration = DateTime.Now - m_StartTime;
			Interlocked.Decrement(ref m_RecordingCount);
		}

		private void FrameTimer_Tick(object sender, EventArgs e)
		{
			CaptureFrame();
		}

		/// <summary>
		/// Appends one JPEG frame (length, then data) to the frames file.
		/// </summary>
		private void CaptureFrame()
		{
			try
			{
				using (Image image = ScreenCapture.CaptureWindowNoThumb(m_Control))
				{
					if (image == null)
						throw new InvalidOperationException("The recorded window is no longer available.");
					using (Bitmap frame = new Bitmap(m_Size.Width, m_Size.Height))
					using (MemoryStream jpeg = new MemoryStream())
					{
						using (Graphics g = Graphics.FromImage(frame))
							g.DrawImage(image, 0, 0, m_Size.Width, m_Size.Height);
						frame.Save(jpeg, ImageFormat.Jpeg);
						byte[] data = jpeg.ToArray();
						m_Frames.Write(BitConverter.GetBytes(data.Length), 0, 4);
						m_Frames.Write(data, 0, data.Length);
						m_FrameCount++;
						m_MaxFrameSize = Math.Max(m_MaxFrameSize, data.Length);
					}
				}
			}
			catch (Exception ex)
			{
				EndRecording();
				m_Frames.Close();
				File.Delete(m_FramesFile);
				SetStatus(ScreenRecordingStatus.Error, ex, false);
			}
		}

		private void Render()
		{
			try
			{
				WriteAvi();
				SetStatus(ScreenRecordingStatus.Done, null, true);
			}
			catch (Exception ex)
			{
				SetStatus(ScreenRecordingStatus.Error, ex, true);
			}
			finally
			{
				m_Frames.Close();
				File.Delete(m_FramesFile);
				Interlocked.Decrement(ref m_RenderingCount);
			}
		}

		/// <summary>
		/// Writes RIFF AVI: header list, one MJPG video stream, the frames as 00dc chunks and the
		/// idx1 index. The frame time is the measured recording time spread over the frames, so
		/// the video plays at the speed it was recorded.
		/// </summary>
		private void WriteAvi()
		{
			int microSecPerFrame = (m_FrameCount > 0) ? (int)Math.Max(1, m_Duration.Ticks / 10 / m_FrameCount) : 1000000 / m_Fps;
			List<int[]> index = new List<int[]>();

			using (FileStream fs = new FileStream(m_Filename, FileMode.Create, FileAccess.Write))
			using (BinaryWriter w = new BinaryWriter(fs))
			{
				w.Write(FourCC("RIFF"));
				w.Write(0);
				w.Write(FourCC("AVI "));

				w.Write(FourCC("LIST"));
				w.Write(4 + (8 + 56) + (8 + 4 + (8 + 56) + (8 + 40)));
				w.Write(FourCC("hdrl"));

				w.Write(FourCC("avih"));
				w.Write(56);
				w.Write(microSecPerFrame);
				w.Write(0);                 // max bytes per second
				w.Write(0);                 // padding granularity
				w.Write(0x10);              // AVIF_HASINDEX
				w.Write(m_FrameCount);
				w.Write(0);                 // initial frames
				w.Write(1);                 // streams
				w.Write(m_MaxFrameSize);
				w.Write(m_Size.Width);
				w.Write(m_Size.Height);
				w.Write(new byte[16]);      // reserved

				w.Write(FourCC("LIST"));
				w.Write(4 + (8 + 56) + (8 + 40));
				w.Write(FourCC("strl"));

				w.Write(FourCC("strh"));
				w.Write(56);
				w.Write(FourCC("vids"));
				w.Write(FourCC("MJPG"));
				w.Write(0);                 // flags
				w.Write((short)0);          // priority
				w.Write((short)0);          // language
				w.Write(0);                 // initial frames
				w.Write(microSecPerFrame);  // scale
				w.Write(1000000);           // rate: rate / scale = frames per second
				w.Write(0);                 // start
				w.Write(m_FrameCount);      // length
				w.Write(m_MaxFrameSize);
				w.Write(-1);                // quality
				w.Write(0);                 // sample size
				w.Write((short)0);
				w.Write((short)0);
				w.Write((short)m_Size.Width);
				w.Write((short)m_Size.Height);

				w.Write(FourCC("strf"));
				w.Write(40);
				w.Write(40);
				w.Write(m_Size.Width);
				w.Write(m_Size.Height);
				w.Write((short)1);          // planes
				w.Write((short)24);         // bits per pixel
				w.Write(FourCC("MJPG"));
				w.Write(m_Size.Width * m_Size.Height * 3);
				w.Write(0);
				w.Write(0);
				w.Write(0);
				w.Write(0);

				w.Write(FourCC("LIST"));
				long moviSizePos = fs.Position;
				w.Write(0);
				long moviStart = fs.Position;
				w.Write(FourCC("movi"));

				m_Frames.Seek(0, SeekOrigin.Begin);
				byte[] length = new byte[4];
				for (int i = 0; i < m_FrameCount; i++)
				{
					ReadFull(length);
					byte[] data = new byte[BitConverter.ToInt32(length, 0)];
					ReadFull(data);

					index.Add(new int[] { (int)(fs.Position - moviStart), data.Length });
					w.Write(FourCC("00dc"));
					w.Write(data.Length);
					w.Write(data);
					if ((data.Length % 2) == 1)
						w.Write((byte)0);

					ReportProgress((i + 1) * 100 / m_FrameCount);
				}

				SetStatus(ScreenRecordingStatus.DoneButNotFinished, null, true);

				long moviEnd = fs.Position;
				fs.Seek(moviSizePos, SeekOrigin.Begin);
				w.Write((int)(moviEnd - moviStart));
				fs.Seek(moviEnd, SeekOrigin.Begin);

				w.Write(FourCC("idx1"));
				w.Write(16 * index.Count);
				foreach (int[] entry in index)
				{
					w.Write(FourCC("00dc"));
					w.Write(0x10);          // AVIIF_KEYFRAME
					w.Write(entry[0]);
					w.Write(entry[1]);
				}

				fs.Seek(4, SeekOrigin.Begin);
				w.Write((int)(fs.Length - 8));
			}
		}

		private void ReadFull(byte[] buffer)
		{
			int read = 0;
			while (read < buffer.Length)
			{
				int n = m_Frames.Read(buffer, read, buffer.Length - read);
				if (n <= 0)
					throw new EndOfStreamException();
				read += n;
			}
		}

		private static byte[] FourCC(string code)
		{
			return Encoding.ASCII.GetBytes(code);
		}

		/// <summary>
		/// Statuses of the background writer reach the handlers on the thread that started the
		/// recording.
		/// </summary>
		private void SetStatus(ScreenRecordingStatus status, Exception exception, bool fromWorker)
		{
			m_Status = status;
			StatusChangedEventHandler handler = StatusChanged;
			if (handler == null)
				return;
			if (fromWorker && m_Context != null)
				m_Context.Post(delegate { handler(this, status, exception); }, null);
			else
				handler(this, status, exception);
		}

		private void ReportProgress(int percent)
		{
			ProgressChangedEventHandler handler = ProgressChanged;
			if (handler == null)
				return;
			ProgressChangedEventArgs e = new ProgressChangedEventArgs(percent, null);
			if (m_Context != null)
				m_Context.Post(delegate { handler(this, e); }, null);
			else
				handler(this, e);
		}
	}
}
