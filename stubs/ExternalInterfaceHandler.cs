// Stand-in for the native bridge of the device builds (ads, billing, rating, share, more games,
// score sending, quit). Nothing leaves the program: each request is recorded so it can be read
// back. Billing answers unpaid ("false") unless a test sets PurchasesSucceed; rating answers
// "false"; every other request is only recorded.
using System.Collections.Generic;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	RateApplication,
	MoreGames,
	ShareScore,
	Send_Score,
	InAppConsumable,
	InAppNonConsumable,
	ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds { Activate, Deactivate }

public enum eEXTERNAL_Build_Type { Free, Premium, Custom }

public class ExternalInterfaceHandler
{
	public delegate void ResponseCallback(eEXTERNAL_REQ_TYPE reqType, string strData, string status);

	// The one bridge; a test may put a fresh one in its place.
	public static ExternalInterfaceHandler Instance = new ExternalInterfaceHandler();

	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	public eEXTERNAL_Build_Type BuildType;

	// Only a test's own code sets this; then purchases answer "true".
	public bool PurchasesSucceed;

	// Every request sent, in order.
	public List<(eEXTERNAL_REQ_TYPE Type, string Data)> Requests = new List<(eEXTERNAL_REQ_TYPE Type, string Data)>();

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string strData, ResponseCallback callback)
	{
		Requests.Add((reqType, strData));
		if(callback == null)
			return;
		if(reqType == eEXTERNAL_REQ_TYPE.InAppConsumable || reqType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
			callback(reqType, strData, PurchasesSucceed ? "true" : "false");
		else if(reqType == eEXTERNAL_REQ_TYPE.RateApplication)
			callback(reqType, strData, "false");
	}
}
