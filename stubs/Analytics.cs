// Stand-in for the analytics service: prints each hit instead of sending it.
using UnityEngine;

public class Analytics
{
	public static Analytics gua = new Analytics();

	public void sendEventHit(string category, string action, string label, int value) =>
		Host.Log($"Analytics: {category} / {action} / {label} / {value}");
}
