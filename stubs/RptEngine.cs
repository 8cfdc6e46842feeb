// Stand-in for the RptEngine plug-in, which Rpt hands its Start and Update to: it notes that it was
// started and counts its updates.
using System;

namespace RptEngine
{
	public static class Rpt1
	{
		public static bool started;
		public static int updates;
		public static void Start() { started = true; Console.WriteLine("[RptEngine] started"); }
		public static void Update() { updates++; }
	}
}
