/*
 * Limits how many actions may be counted per monitoring period and blocks further counting for a
 * fixed time once the limit is passed. CountAction increments a counter and sets IsBanned as soon
 * as it exceeds the per-period limit. At the end of each period the repeating monitoring timer
 * checks the state: when banned or over the limit it stops itself, starts the one-shot ban timer
 * and raises BanStarted, and in every case it resets the counter. When the ban timer fires, the
 * ban is lifted, monitoring restarts and BanEnded is raised. Defaults are 1000 actions per
 * one-second period and a five-second ban.
 */
namespace renviMex
{
	using System;
	using System.Timers;

	public class QualeliaSnmpIsBannedException : InvalidOperationException
	{
		public QualeliaSnmpIsBannedException()
			: base("Is in banned state because of a DOS-attack or a misuse")
		{
		}
	}

	public class BanStartedEventArgs : EventArgs
	{
		/// <summary>
		/// Number of actions performed
		/// </summary>
		public uint ActionsPerformed { get; set; }

		/// <summary>
		/// Performed actions per second
		/// </summary>
		public double ActionsPerSecond { get; set; }

		/// <summary>
		/// Elapsed time of monitoring period
		/// </summary>
		public TimeSpan MonitoringPeriod { get; set; }
		/// <summary>
		/// Duration of action lockout
		/// </summary>
		public TimeSpan BanDuration { get; set; }
	}

	public class QualeliaSnmpDosProtection : IDisposable
	{
		uint _counter;
		uint _maxActionsPerPeriod = 1000;
		bool _enabled = true;
		DateTime _startTime = DateTime.Now;

		readonly Timer _monitoringTimer = new Timer();
		readonly Timer _banTimer = new Timer();

		public bool IsBanned { get; private set; }
		public delegate void BanEndedDelegate();
		public delegate void BanStartedDelegate(uint actionsPerformed, double actionsPerSecond, TimeSpan monitoringPeriod, TimeSpan banDuration);

		public event EventHandler<BanStartedEventArgs> BanStarted;
		public event EventHandler BanEnded;

		public QualeliaSnmpDosProtection()
		{
			IsBanned = false;

			_monitoringTimer.AutoReset = true;
			_monitoringTimer.Elapsed += MonitoringTimer_Elapsed;
			_monitoringTimer.Interval = 1000;
			_monitoringTimer.Start();

			_banTimer.Enabled = false;
			// One-shot, so it fires once per ban and is started again by the monitoring handler.
			_banTimer.AutoReset = false;
			_banTimer.Elapsed += BanTimer_Elapsed;
			_banTimer.Interval = 5000;
		}

		public QualeliaSnmpDosProtection(double maxActionsPerSecond, TimeSpan monitoringPeriod, TimeSpan banDuration)
			: this()
		{
			Config(maxActionsPerSecond, monitoringPeriod, banDuration);
		}

		public void Config(double maxActionsPerSecond, TimeSpan monitoringPeriod, TimeSpan banDuration)
		{
			// The period must be at least 5 ms, the ban at least 100 ms and the rate at least one
			// per second; negative spans fail the same checks.
			if (monitoringPeriod < TimeSpan.FromMilliseconds(5)) throw new ArgumentException("Value is negative or too small", "monitoringPeriod");
			if (banDuration < TimeSpan.FromMilliseconds(100)) throw new ArgumentException("Value is negative or too small", "banDuration");
			if (maxActionsPerSecond < 1) throw new ArgumentException("Value is negative or too small", "maxActionsPerSecond");

			_monitoringTimer.Interval = monitoringPeriod.TotalMilliseconds;
			_banTimer.Interval = banDuration.TotalMilliseconds;
			// The per-period limit is rate times period, truncated: 50 per second over a 2 s
			// period allows 100 actions, and 2.5 per second over 1 s allows 2.
			_maxActionsPerPeriod = (uint)(maxActionsPerSecond * monitoringPeriod.TotalSeconds);
			ResetCounters();
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				_monitoringTimer.Enabled = _enabled;
				// Disabling during a ban ends it at once by running the ban-end handler directly,
				// which raises BanEnded but, since Enabled is already false, does not restart
				// monitoring.
				if (!_enabled && IsBanned)
					BanTimer_Elapsed(null, null);
			}
		}

		void ResetCounters()
		{
			_counter = 0;
			_startTime = System.DateTime.Now;
		}

		public void CountAction()
		{
			if (!Enabled) return;
			if (IsBanned) return;
			_counter++;
			// The ban blocks counting immediately, but the ban timer and BanStarted wait for the
			// next monitoring tick.
			if (_counter > _maxActionsPerPeriod)
			{
				IsBanned = true;
			}
		}

		void MonitoringTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (Enabled && (IsBanned || _counter > _maxActionsPerPeriod))
			{
				IsBanned = true;
				// Monitoring pauses for the whole ban, so the counter is not checked again until
				// BanTimer_Elapsed restarts it.
				_monitoringTimer.Stop();
				_banTimer.Start();

				if (BanStarted != null)
				{
					var elapsedTime = System.DateTime.Now - _startTime;
					// because of race condition sometime _startTime >= DateTime.Now
					if (elapsedTime <= TimeSpan.Zero) elapsedTime = TimeSpan.FromMilliseconds(1);
					// The rate uses the real elapsed time since the last reset: 1200 actions in
					// 0.8 s reports 1500 per second.
					var args = new BanStartedEventArgs
					{
						ActionsPerformed = this._counter,
						ActionsPerSecond = this._counter / elapsedTime.TotalSeconds,
						MonitoringPeriod = elapsedTime,
						BanDuration = TimeSpan.FromMilliseconds(_banTimer.Interval)
					};
					BanStarted(this, args);
				}
			}
			// Also runs after a ban starts, so counting begins from zero once the ban ends.
			ResetCounters();
		}

		void BanTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			IsBanned = false;
			ResetCounters();
			if (Enabled) _monitoringTimer.Start();
			// Needed because the Enabled setter may call this handler directly while the ban timer
			// is still running.
			_banTimer.Enabled = false;
			if (BanEnded != null) BanEnded(this, EventArgs.Empty);
		}

		public override string ToString()
		{
			if (!_enabled) return $"Disabled [{(IsBanned ? "BANNED" : "ok")}] Mon={_monitoringTimer.Enabled}; Ban={_banTimer.Enabled};";

			var elapseTime = System.DateTime.Now - _startTime;
			var elapsed = elapseTime.TotalMilliseconds;
			if (elapsed < 1) elapsed = 1; // prevent divition by zero
			// The rate is computed in milliseconds: 500 actions after 250 ms gives 500 / 250 *
			// 1000 = 2000 per second.
			return $"[{(IsBanned ? "BANNED" : "ok")}] a{_counter}; el{elapsed:f0}; aps{_counter / elapsed * 1000d:f0};" +
				$" Mon={_monitoringTimer.Enabled}; Ban={_banTimer.Enabled};";
		}

		public void Dispose()
		{
			_monitoringTimer.Dispose();
			_banTimer.Dispose();
		}
	}

}
