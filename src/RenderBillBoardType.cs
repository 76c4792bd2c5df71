/*
 * Lists three render options named Normal, Horizontal and Vertical.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;

public enum RenderBillBoardType
	{
		Normal,
		Horizontal,
		Vertical,
	}
