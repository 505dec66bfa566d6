namespace IgaworksUnityAOS
{
	/***************************************
	 * interface : IgawLiveOpsPopupUnityEventListener
	 * object : for callback to U3D and Delegate event by IgawLiveOpsPopupUnityEventHandler
	 ***************************************/
	internal interface IgawLiveOpsPopupUnityEventListener
	{
		/// <summary>
		/// Native popup callbacks forwarded to Unity: one for a popup click, one for the cancel
		/// button.
		/// </summary>
		void onPopupClick();
		void onCancelPopupBtnClick();
	}
}
