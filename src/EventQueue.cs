/*
 * Hands events from whichever thread calls Add to one background worker, which passes each one in
 * arrival order to m_isy.ProcessEvent. The queue is the only shared state and is guarded by its
 * own lock.
 */
using System;
using System.Collections;
using System.Threading;

namespace FENVEZA
{
	//=========================================================================
	// EventQueue: controller events are queued by the subscription thread and
	// handed, one by one and in order, to isy.ProcessEvent on a worker thread.
	//=========================================================================
	internal class EventQueue
	{
		private isy m_isy;
		private Queue m_events = new Queue();
		private Thread m_worker;

		private const uint ERROR = 16;

		internal EventQueue(isy parent)
		{
			m_isy = parent;

			m_worker = new Thread(new ThreadStart(this.Run));
			// Run never returns, so a foreground thread would keep the process alive.
			m_worker.IsBackground = true;
			m_worker.Name = "ISY event queue";
			m_worker.Start();
		}

		internal void Add(object sender, isyEventArgs e)
		{
			lock (m_events)
			{
				m_events.Enqueue(e);
				Monitor.Pulse(m_events);
			}
		}

		private void Run()
		{
			isyEventArgs e;

			while (true)
			{
				lock (m_events)
				{
					// Waiting in a loop makes the worker check the count again after each wake, so
					// Dequeue never runs on an empty queue.
					while (m_events.Count == 0)
					{
						Monitor.Wait(m_events);
					}
					e = (isyEventArgs)m_events.Dequeue();
				}

				try
				{
					m_isy.ProcessEvent(this, e);
				}
				catch (Exception ex)
				{
					// 16 has low bits 0, so this is logged as an error. The loop then carries on
					// with the next event.
					isy_logger.WriteEntry(ERROR, "ISY event processing failed: " + ex.Message);
				}
			}
		}
	}
}
