/*
 * Runs a parameterless delegate and reports its state through StatusUpdate. Execute raises
 * Running, calls the function, then raises Success, Error or Aborted with times and error text.
 * Handlers run on whatever thread calls Execute, which is why ProgressDialog marshals them to its
 * own thread. Ids come from a static counter shared by all jobs.
 */
using System;
using System.Threading;

namespace BusinessObjects.Bridges.Plugin.Common.Tools
{
	public class Job
	{
		public delegate void FunctionToThread();

		public enum eStatus
		{
			Ready		= 0,
			Running		= 1,
			Success		= 2,
			Error		= 3,
			Aborted		= 4
		};

		/// <summary>
		/// Shared by every Job, so the first job created gets id 1 and the next gets 2.
		/// </summary>
		static int globalId;

		int				m_nId;
		string			m_szName = "";
		string			m_szError = "";
		/// <summary>
		/// Defaults to Ready (0) until Execute runs.
		/// </summary>
		eStatus			m_nStatus;
		DateTime		m_StartTime;
		DateTime		m_EndTime;
		TimeSpan		m_ElapsedTime;
		FunctionToThread m_myFunc;

		public delegate void StatusUpdateEventHandler (Object sender, StatusUpdateEventArgs e);

		/// <summary>
		/// Holds a snapshot of the job's fields at the moment the event is raised.
		/// </summary>
		public class StatusUpdateEventArgs : EventArgs
		{
			int				m_nId;
			string			m_szError = "";
			eStatus			m_nStatus;
			DateTime		m_StartTime;
			DateTime		m_EndTime;

			public StatusUpdateEventArgs (int Id, eStatus status, DateTime startTime, DateTime endTime, string szError)
			{
				m_nId = Id;
				m_szError = szError;
				m_nStatus = status;
				m_StartTime = startTime;
				m_EndTime = endTime;
			}

			public eStatus Status
			{
				get
				{
					return m_nStatus;
				}
			}

			public int Id
			{
				get
				{
					return m_nId;
				}
			}

			public DateTime StartTime
			{
				get
				{
					return m_StartTime;
				}
			}

			public DateTime EndTime
			{
				get
				{
					return m_EndTime;
				}
			}

			public string Error
			{
				get
				{
					return m_szError;
				}
			}
		}

		public event StatusUpdateEventHandler StatusUpdate;

		public Job (string szName, FunctionToThread _myFunc)
		{
			m_myFunc = _myFunc;
			m_szName = szName;
			m_nId = ++globalId;
		}

		public eStatus Status
		{
			get
			{
				return m_nStatus;
			}
		}

		public string Name
		{
			get
			{
				return m_szName;
			}
		}
 
		public string Error
		{
			get
			{
				return m_szError;
			}
		}
 
		public int Id
		{
			get
			{
				return m_nId;
			}
		}

		public DateTime StartTime
		{
			get
			{
				return m_StartTime;
			}
		}

		public DateTime EndTime
		{
			get
			{
				return m_EndTime;
			}
		}

		public TimeSpan ElapseTime
		{
			get
			{
				return m_ElapsedTime;
			}
		}

		public void Execute()
		{
			// The Running event is raised after StartTime is set but before EndTime is, so its
			// EndTime is still default(DateTime) on a first run.
			m_nStatus = eStatus.Running;
			m_StartTime = DateTime.Now;
			UpdateJobStatus();
			try
			{
				m_myFunc();
				m_nStatus = eStatus.Success;
			}
			catch (ThreadAbortException tae)
			{
				Console.WriteLine (tae.Message);
				// ResetAbort stops the abort from being rethrown at the end of this catch. Without
				// it, the end time and the final Aborted event would never happen.
				m_nStatus = eStatus.Aborted;
				m_szError = tae.Message;
				Thread.ResetAbort();
			} 
			catch (Exception e)
			{
				// Any other exception becomes Error, and only its message is kept.
				m_nStatus = eStatus.Error;
				m_szError = e.Message;
			}
			m_EndTime = DateTime.Now;
			// For example, a start of 10:00:00 and an end of 10:00:05 give an elapsed time of 5
			// seconds.
			m_ElapsedTime = m_EndTime - m_StartTime;
			UpdateJobStatus();
		}

		protected virtual void OnStatusUpdate(StatusUpdateEventArgs e)
		{
			// With no subscribers, no event is raised and the status is only visible through the
			// properties.
			if (StatusUpdate != null) 
				StatusUpdate (this, e);
		}

		void UpdateJobStatus()
		{
			StatusUpdateEventArgs e = new StatusUpdateEventArgs (Id, Status, StartTime, EndTime, Error);
			OnStatusUpdate(e);
		}
	}
}
