using UnityEngine;
using System;
using System.Globalization;
using System.Collections.Generic;

public class NotificationManager : SMonoBehaviour<NotificationManager> {
	private static	AndroidJavaObject	m_plugin;
	private static	GameObject			m_instance;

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

					double d_maxprod = (double)maxprod;
					double d_speed = (double)speed;
					double d_prod = (double)prod;
					float f_energy = energy;
					float f_damage = damage;

					isSetBackParamater = false;
					foreach (string array in message)
					{
							Debug.Log(array);
					}
					Debug.Log(d_maxprod + "," + d_speed + "," + d_prod + "," + f_energy + "," + f_damage);
					// Arguments are passed in this order, and the service is expected to read them
					// in that order.
					m_plugin.Call("startService", new object[] { have, interval, d_maxprod, d_speed, d_prod, f_energy, f_damage, isTwoParamater, enemyInfo, message });
			}
			else
			{
					Debug.Log("Device: applicationDidBecomeActive or onResume");
					msg = m_plugin.Call<string>("stopService", new object[] { });
					Debug.Log("Device: msg: " + msg);
					// Expected reply: interval,h values split by '|',prod,sumprod,maxprod,energy,
					// then any number of log entries.
					string[] array = msg.Split(',');
					background_interval = double.Parse(array[0], CultureInfo.InvariantCulture);

					string[] array2 = array[1].Split('|');
					for (int i = 0; i < array2.Length; i++)
					{
							// h must already hold at least as many slots as the reply has '|'
							// fields.
							h[i] = int.Parse(array2[i]);
					}

					double _d = double.Parse(array[2], CultureInfo.InvariantCulture);
					// Rounds to one decimal before converting: 1234.56 becomes "1,234.6".
					// The reply uses dot decimals, so every parse and format here is invariant.
					string _s = _d.ToString("N1", CultureInfo.InvariantCulture);
					_prod = decimal.Parse(_s, CultureInfo.InvariantCulture);

					double _dsumProd = double.Parse(array[3], CultureInfo.InvariantCulture);
					string _ssumprod = _dsumProd.ToString("N1", CultureInfo.InvariantCulture);
					_sumprod = decimal.Parse(_ssumprod, CultureInfo.InvariantCulture);

					double _dmaxProd = double.Parse(array[4], CultureInfo.InvariantCulture);
					string _smaxprod = _dmaxProd.ToString("N1", CultureInfo.InvariantCulture);
					_maxprod = decimal.Parse(_smaxprod, CultureInfo.InvariantCulture);

					_energy = float.Parse(array[5], CultureInfo.InvariantCulture);

					log.Clear();
					if (array.Length > 6)
					{
							for (int i = 6; i < array.Length; i++)
							{
									log.Add(array[i]);
							}
					}

					// Set only after every field parses, so readers can tell the values are
					// complete.
					isSetBackParamater = true;
			}

	}
}
