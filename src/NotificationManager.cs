/*
 * Links the game to an Android plugin object that takes over while the app is paused.
 * StartPause(true) hands the current game figures to the plugin's startService. StartPause(false)
 * calls stopService and parses its comma-separated reply into the public fields.
 * isSetBackParamater is false from the pause until that parsing finishes. Awake must run first,
 * because it creates m_plugin.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Collections.Generic;

public class NotificationManager : SMonoBehaviour<NotificationManager> {
	private static	AndroidJavaObject	m_plugin;
	private static	GameObject			m_instance;

	/// <summary>
	/// Filled by index from the reply, so the array must be at least as long as the number of '|'
	/// entries.
	/// </summary>
	public int[] h;

	public decimal _prod;
	public decimal _sumprod;
	public decimal _maxprod;
	public float _energy;
	public double background_interval;
	public bool isSetBackParamater;
	public List<string> log = new List<string>();

	static public string msg = string.Empty;

	public void Awake()
	{
		m_instance = gameObject;

		m_plugin = new AndroidJavaObject("com.ikusei.androidnotification.IkuseiNotification");
		if( m_plugin == null )
		{
			Debug.Log("miss notification!");
		}
	}

	public void StartPause(bool status, int[] have, int interval, decimal maxprod, decimal speed, decimal prod, float energy, float damage, bool isTwoParamater, string[] enemyInfo, string[] message)
	{
			if (status)
			{
					Debug.Log("Device: applicationWillResignActive or onPause");

					// Decimals are converted to double before being passed to the plugin call.
					double d_maxprod = (double)maxprod;
					double d_speed = (double)speed;
					double d_prod = (double)prod;

					isSetBackParamater = false;
					foreach (string line in message)
					{
							Debug.Log(line);
					}
					Debug.Log(d_maxprod + "," + d_speed + "," + d_prod + "," + energy + "," + damage);
					m_plugin.Call("startService", new object[] { have, interval, d_maxprod, d_speed, d_prod, energy, damage, isTwoParamater, enemyInfo, message });
			}
			else
			{
					Debug.Log("Device: applicationDidBecomeActive or onResume");
					msg = m_plugin.Call<string>("stopService", new object[] { });
					Debug.Log("Device: msg: " + msg);
					// Reply layout: interval, '|'-separated h values, prod, sumprod, maxprod,
					// energy, then optional log entries.
					string[] fields = msg.Split(',');
					background_interval = double.Parse(fields[0], CultureInfo.InvariantCulture);

					string[] hValues = fields[1].Split('|');
					for (int i = 0; i < hValues.Length; i++)
					{
							h[i] = int.Parse(hValues[i]);
					}

					double _dProd = double.Parse(fields[2], CultureInfo.InvariantCulture);
					// Rounds to one decimal before converting: 1234.56 becomes "1,234.6".
					// The reply uses dot decimals, so every parse and format here is invariant.
					string _sprod = _dProd.ToString("N1", CultureInfo.InvariantCulture);
					_prod = decimal.Parse(_sprod, CultureInfo.InvariantCulture);

					double _dsumProd = double.Parse(fields[3], CultureInfo.InvariantCulture);
					string _ssumprod = _dsumProd.ToString("N1", CultureInfo.InvariantCulture);
					_sumprod = decimal.Parse(_ssumprod, CultureInfo.InvariantCulture);

					double _dmaxProd = double.Parse(fields[4], CultureInfo.InvariantCulture);
					string _smaxprod = _dmaxProd.ToString("N1", CultureInfo.InvariantCulture);
					_maxprod = decimal.Parse(_smaxprod, CultureInfo.InvariantCulture);

					_energy = float.Parse(fields[5], CultureInfo.InvariantCulture);

					// Entries from the seventh field on replace the previous log; an entry that
					// contains a comma arrives as two entries.
					log.Clear();
					if (fields.Length > 6)
					{
							for (int i = 6; i < fields.Length; i++)
							{
									log.Add(fields[i]);
							}
					}

					isSetBackParamater = true;
			}

	}
}
