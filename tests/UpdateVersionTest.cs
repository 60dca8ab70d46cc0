/*
 * Checks the store update check against a local HTTP server whose request path sets the version
 * its page reports. CheckForUpdate is expected to give 1 only when the store version is newer than
 * the app's.
 */
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class UpdateVersionTest : EngineTest
{
	// A store on this machine: /1.3 gives a page with version 1.3, /none a page with no version.
	static readonly string store = Serve();

	static string Serve()
	{
		// Listening on port 0 takes a free port, which is then released so the HttpListener can
		// claim it.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		var listener = new HttpListener();
		listener.Prefixes.Add(address);
		listener.Start();
		// A background thread, so the endless serving loop doesn't keep the test process alive.
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string version = context.Request.Url.AbsolutePath.Trim('/');
				// The version sits between spaces inside the element.
				byte[] page = Encoding.UTF8.GetBytes(version == "none" ? "<html></html>" : "<div itemprop=\"softwareVersion\"> " + version + " </div>");
				context.Response.OutputStream.Write(page, 0, page.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return address;
	}

	[Fact]
	public void NewerStoreVersionAsksForAnUpdate()
	{
		Assert.Equal(1, Example.CheckForUpdate(store + "1.3", "1.2"));
	}

	[Fact]
	public void SameOlderOrMissingStoreVersionDoesNot()
	{
		Assert.Equal(0, Example.CheckForUpdate(store + "1.3", "1.3"));
		Assert.Equal(0, Example.CheckForUpdate(store + "1.3", "2.0"));
		Assert.Equal(0, Example.CheckForUpdate(store + "none", "1.2"));
	}

	[Fact]
	public void CertificateForAnotherHostIsRefused()
	{
		// Left inactive, so no download starts.
		var go = new GameObject("updateVersion");
		go.SetActive(false);
		UpdateVersion check = go.AddComponent<UpdateVersion>();
		// A name mismatch makes the certificate callback refuse the connection.
		Assert.False(check.MyRemoteCertificateValidationCallback(null, null, new X509Chain(), SslPolicyErrors.RemoteCertificateNameMismatch));
	}
}
