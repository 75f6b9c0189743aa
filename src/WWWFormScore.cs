/*
 * Start reads the device location if the user enabled it, reverse-geocodes it through the Google
 * geocode XML service, and stores the country short code in PlayerPrefs under playerPrefsKey,
 * showing its progress in Status. PushData is a coroutine the caller must start. It requests the
 * score URL, adding the Account name, the PlayerGPS email and the Country pref when PlayerGPS
 * exists. The two halves share data only while playerPrefsKey stays "Country".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;
using System.Globalization;
public class WWWFormScore : MonoBehaviour {

	public Text Status;

	private string highscore_url = "www.scores.example/xee/subscribe.php";
	private string playName = "Player 1";
	private int score = -1;
	private string Email;
	private string City = string.Empty;
	private string Name = string.Empty;
	private WWWForm form;

	public ChooseAccount Account;
	public enum ChooseAccount
	{
		Melvovel,
		Zennetor,
		Tag,
		Belderix,
		PrireTia,
		Dalnenex,
		Gamebook,
		Velrodex
		
	}

	public string playerPrefsKey = "Country";
	// Use this for initialization
	void Start () {
		getGeographicalCoordinates();
	}

	public IEnumerator  PushData () 
	{
		// Without a PlayerGPS pref, the request goes to the field's base URL with no query.
		if (PlayerPrefs.HasKey("PlayerGPS")==true) {
			Email = PlayerPrefs.GetString ("PlayerGPS");
			Name = Account.ToString ();
			City = PlayerPrefs.GetString ("Country");
			highscore_url = "http://www.scores.example/xee/subscribe.php?name="+Name+"&email="+WWW.EscapeURL(Email)+"&city="+WWW.EscapeURL(City);
		}

		WWW www = new WWW(highscore_url);
		yield return www;
		if (www.error != null) 
		{
			Debug.LogError("Loading Error" + www.error);
		}
		else
		{

			Debug.Log("Success"+Email);
		}
	}

	public void getGeographicalCoordinates() {

		if (Input.location.isEnabledByUser)
			StartCoroutine(getGeographicalCoordinatesCoroutine());
	}

	IEnumerator getGeographicalCoordinatesCoroutine() {
		Status.text = "coroutine Working";
		Input.location.Start();

		int maximumWait = 20;


		while(Input.location.status == LocationServiceStatus.Initializing && maximumWait > 0) 
		{
			Status.text = "Wait Start";
			yield return new WaitForSeconds(1);
			Status.text = "Wait Over";
			maximumWait--;
				
		}

		// This exits early when the service reports Failed; any other state goes on to read lastData.
		if(Input.location.status == LocationServiceStatus.Failed) 
		{
			Status.text = "Input location Stop";
			Input.location.Stop();
			yield break;
		}

		float latitude = Input.location.lastData.latitude;
		float longitude = Input.location.lastData.longitude;
		Input.location.Stop();


		// Invariant culture keeps '.' as the decimal separator, so a locale comma cannot break the
		// latlng pair.
		WWW www = new WWW ("http://maps.googleapis.com/maps/api/geocode/xml?latlng=" + latitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture) + "&sensor=true");
			yield return www;
		if(www.error != null) {
			Status.text = www.error;
			yield break;
		}
		XmlDocument reverseGeocodeResult = new XmlDocument();
			// With no resolver, LoadXml fetches no external DTDs or entities.
			reverseGeocodeResult.XmlResolver = null;
			reverseGeocodeResult.LoadXml(www.text);
		Status.text = www.text;
		if(reverseGeocodeResult.GetElementsByTagName("status").Item(0).ChildNodes.Item(0).Value != "OK")
			yield break;
			string countryCode = null;
			bool countryFound = false;

		// Only the first result is searched. In each address_component, short_name is recorded,
		// and the loop stops after the component typed country, so countryCode holds that
		// component's short name.
		foreach(XmlNode eachAdressComponent in reverseGeocodeResult.GetElementsByTagName("result").Item(0).ChildNodes) {

			if(eachAdressComponent.Name == "address_component") {

				Status.text = "address.components";
				foreach(XmlNode eachAddressAttribute in eachAdressComponent.ChildNodes)
				{
						Status.text = "in last foreach";
						if(eachAddressAttribute.Name == "short_name")
							countryCode = eachAddressAttribute.FirstChild.Value;
						
						if(eachAddressAttribute.Name == "type" && eachAddressAttribute.FirstChild.Value == "country") 
							countryFound = true;
						
				}

					if(countryFound)
						break;
			}
		}
		// If no country is found, the stored value stays, and the line below shows it, or an empty
		// string if none was ever stored.
		if(countryFound && countryCode != null) {
			PlayerPrefs.SetString(playerPrefsKey, countryCode);
		}
			Status.text = "Coutry "+PlayerPrefs.GetString(playerPrefsKey);
	}


}
