// Stand-in for AxSHDocVw, the interop assembly of Internet Explorer's WebBrowser ActiveX control,
// a renderer that can't run here. It draws nothing: Navigate keeps the address as LocationURL and
// in a back/forward history, and raises NavigateComplete2. It raises no DocumentComplete, since
// UserControl1 reaches the page through COM late binding, which Mono doesn't have.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class DWebBrowserEvents2_NavigateErrorEvent
	{
	}
	public class DWebBrowserEvents2_NavigateComplete2Event
	{
	}
	public class DWebBrowserEvents2_DocumentCompleteEvent
	{
	}
	public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object sender, DWebBrowserEvents2_NavigateErrorEvent e);
	public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);
	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

	public class AxWebBrowser : Control, ISupportInitialize
	{
		private ArrayList history = new ArrayList();
		private int current = -1;

		public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;
		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;
		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

		public AxHost.State OcxState;

		public void BeginInit()
		{
		}
		public void EndInit()
		{
		}

		public string LocationURL
		{
			get { return current < 0 ? "" : (string)history[current]; }
		}

		public object Document
		{
			get { return null; }
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			history.RemoveRange(current + 1, history.Count - current - 1);
			history.Add(URL);
			current++;
			OnNavigated();
		}

		public void Refresh2(ref object Level)
		{
			OnNavigated();
		}

		public void GoBack()
		{
			if (current <= 0) {
				throw new InvalidOperationException("no previous page");
			}
			current--;
			OnNavigated();
		}

		public void GoForward()
		{
			if (current >= history.Count - 1) {
				throw new InvalidOperationException("no next page");
			}
			current++;
			OnNavigated();
		}

		private void OnNavigated()
		{
			if (NavigateComplete2 != null) {
				NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event());
			}
		}
	}
}
