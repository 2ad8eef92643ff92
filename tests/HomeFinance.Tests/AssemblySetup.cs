using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

[assembly: Apartment(ApartmentState.STA)]

namespace HomeFinance.Tests
{
	[SetUpFixture]
	public class AssemblySetup
	{
		[OneTimeSetUp]
		public void SetUp()
		{
			// An exception in a handler fails the test instead of opening the exception dialog.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
		}
	}
}
