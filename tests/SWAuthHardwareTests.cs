/*
 * Tests hardware verification with SWTOUCH_FRAME pointed at a fresh temp file. Whether that file
 * exists and what it holds decide whether the frame verifies, and each test writes or deletes it.
 * Dispose releases the touch callback, clears the variable and deletes the file before the base
 * cleanup.
 */
using System;
using System.IO;
using System.Threading;
using SWCoreSharp.SWCommon;
using Xunit;

namespace SWCoreSharp.SWAuthorization.SWAuthClients.Tests
{
	/// <summary>
	/// Against the touch-frame driver stand-in (stubs/SWTouch): the frame is the file named by SWTOUCH_FRAME,
	/// its content the MCU's register code.
	/// </summary>
	public class SWAuthHardwareTests : SWAuthTestContext
	{
		/// <summary>
		/// GetTempFileName creates the file empty, so each test starts with a frame that holds no
		/// code.
		/// </summary>
		private readonly string _frame = Path.GetTempFileName();

		public SWAuthHardwareTests()
		{
			Environment.SetEnvironmentVariable("SWTOUCH_FRAME", _frame);
		}

		public override void Dispose()
		{
			SWMachineUtility.ReleaseTouch();
			Environment.SetEnvironmentVariable("SWTOUCH_FRAME", null);
			File.Delete(_frame);
			base.Dispose();
		}

		[Fact]
		public void HardwareVerifiesOnlyWhereBindingIsSupportedAndTheFrameHoldsACode()
		{
			File.WriteAllText(_frame, "EISW");
			// The same frame content verifies for SWAuthClientEasiNote but not for
			// SWAuthClientSMDV.
			Assert.False(Use(s => new SWAuthClientSMDV("30", s)).VerifyHardware());

			var client = Use(s => new SWAuthClientEasiNote("30", s));
			Assert.True(client.VerifyHardware());

			// With the file gone, the same client fails verification again.
			File.Delete(_frame);
			Assert.False(client.VerifyHardware());
		}

		[Fact]
		public void TouchOnAFrameThatNowVerifiesRaisesTheBindingEvent()
		{
			var client = Use(s => new SWAuthClientEasiNote("30", s));
			var bound = new ManualResetEventSlim();
			client.OnHardwareBindingSucceed = bound.Set;

			Assert.False(client.VerifyHardware());
			File.WriteAllText(_frame, "EISW");

			// A failed check followed by writing the code must raise OnHardwareBindingSucceed on a
			// later touch, possibly on another thread, so the test waits up to five seconds.
			Assert.True(bound.Wait(TimeSpan.FromSeconds(5)));
		}
	}
}
