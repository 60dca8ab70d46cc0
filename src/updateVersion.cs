/*
 * Checks whether the store lists a newer app version and stores the result in PlayerPrefs under
 * update: 1 for newer, 0 otherwise. A background thread started in Awake downloads storeUrl and
 * takes two version characters from the last softwareVersion match. Once the thread sets
 * connected, Update compares them with the first and last characters of Application.version. If
 * the thread is still running after five seconds, Update aborts it.
 */
using UnityEngine;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using DG.Tweening;

public class UpdateVersion : MonoBehaviour {

    private char currentVersion01;
    private char currentVersion02;
	private char oldVersion01;  
	private char oldVersion02;
    public GameObject go;
    /// <summary>
    /// The store page that gives the version.
    /// </summary>
    public string storeUrl = "https://play.google.com/store/apps/details?id=com.Company.ProductName2234";

    private Thread athread;
    // Set by the download thread after the store version, and read by Update.
    private volatile bool connected;
    private float timer = 5;
    private string versionText = string.Empty;
    void StartThread()
    {
        athread = new Thread(goThread);
        athread.IsBackground = true;
        athread.Start();
    }

    void Awake()
    {
        StartThread();
    }

	// Use this for initialization
	void Start () {
        // Clears any earlier result before the check.
        PlayerPrefs.SetInt("update", 0);
        string oldVs = Application.version;
        oldVersion02 = oldVs[oldVs.Length - 1];
		oldVersion01 = oldVs[0];
		Debug.Log ("oldVersion" + oldVersion01);
		Debug.Log ("oldVersion" + oldVersion02);

    }
	public bool MyRemoteCertificateValidationCallback(System.Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
	{
		// With no policy errors the certificate is accepted.
		bool isOk = true;

		// A missing certificate, or one issued to another host, is refused.
		if ((sslPolicyErrors & ~SslPolicyErrors.RemoteCertificateChainErrors) != SslPolicyErrors.None) {
			return false;
		}
		// If there are errors in the certificate chain, look at each error to determine the cause.
		if (sslPolicyErrors != SslPolicyErrors.None) {
			for (int i = 0; i < chain.ChainStatus.Length; i++) {
				if (chain.ChainStatus [i].Status == X509ChainStatusFlags.RevocationStatusUnknown) {
					continue;
				}
				// Rebuilds the chain with online revocation checks for every certificate, waiting
				// up to a minute for revocation data.
				chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
				chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
				chain.ChainPolicy.UrlRetrievalTimeout = new System.TimeSpan (0, 1, 0);
				chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
				bool chainIsValid = chain.Build ((X509Certificate2)certificate);
				if (!chainIsValid) {
					isOk = false;
					break;
				}
			}
		}
		return isOk;
	}

    void Update()
    {
        timer -= Time.deltaTime;
        // This stays true every frame while the thread is alive, so the abort and the reset to 0
        // repeat until the thread ends.
        if (timer <= 0 && athread.IsAlive)
        {
            PlayerPrefs.SetInt("update", 0);
            athread.Abort();
			Debug.Log ("athread.Abort();");
        }
        if (connected)
        {
			// Characters compare by code, so store 1.3 against app 1.2 gives '2' < '3' and sets 1;
			// an older store version writes nothing and leaves the 0 from Start.
			if (oldVersion01.Equals(currentVersion01))     //首个版本号相同
            {

				if(oldVersion02.Equals(currentVersion02))  //第二个版本号相同
				{
					PlayerPrefs.SetInt("update", 0);
				}
				else if(oldVersion02 < currentVersion02)    //第二个版本号不同
				{
					Debug.Log(" oldVersion < currentVersion");
					PlayerPrefs.SetInt("update", 1);
				}
            }
			else if (oldVersion01 < currentVersion01)   //版本属于 oldVersion < currentVersion
            {
				Debug.Log(" oldVersion < currentVersion");
                PlayerPrefs.SetInt("update", 1);
            }
        }
    }

    
    void goThread()
    {
		try
		{ 
			ServicePointManager.ServerCertificateValidationCallback = MyRemoteCertificateValidationCallback;
			WebClient client = new WebClient();
			client.Credentials = CredentialCache.DefaultCredentials;
			byte[] data = client.DownloadData(storeUrl);
			string content = System.Text.Encoding.UTF8.GetString(data);
			string pattern="softwareVersion\\W*([\\d\\.]+)";
			// Each match overwrites the one before, so the final match wins; its text still
			// includes the softwareVersion prefix.
			foreach(Match m in Regex.Matches(content, pattern))
			{
				versionText = m.Value;
			}
			if (versionText.Length < 3)
			{
				connected = false;
				return;
			}
			// For a match ending in 1.3 this reads '3', and the next line reads '1'.
			currentVersion02 = versionText[versionText.Length-1];
			currentVersion01 = versionText[versionText.Length-3];
			Debug.Log("currentVersion" + currentVersion01);
			Debug.Log("currentVersion" + currentVersion02);
			// The character fields are written before this volatile write, so Update can read them
			// once it sees connected.
			connected = true;
		}
		catch (WebException ex)
        {
			Debug.Log(ex.ToString());
            connected = false;
        }
    }   

}
