/*
 * Checks the CommonHelper period bounds on fixed dates: each period begins at midnight of its
 * first day and ends at 23:59:59 of its last day, with the week running from Monday to Sunday.
 */
using System;
using HomeFinance.Core;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	/// <summary>
	/// The period bounds that the income and expense lists rest on.
	/// </summary>
	public class RulesTests
	{
		[Test]
		public void PeriodsRunFromTheirFirstMidnightToTheLastSecondOfTheirLastDay()
		{
			// A Sunday closes its own week, so its week starts six days earlier.
			var sunday = new DateTime(2024, 3, 10, 15, 30, 0);
			Assert.That(CommonHelper.GetFirstDayOfWeek(sunday), Is.EqualTo(new DateTime(2024, 3, 4)));
			Assert.That(CommonHelper.GetLastDayOfWeek(sunday), Is.EqualTo(new DateTime(2024, 3, 10, 23, 59, 59)));

			// 2024 is a leap year, so its February must end on the 29th.
			var leapDay = new DateTime(2024, 2, 10, 8, 0, 0);
			Assert.That(CommonHelper.GetFirstDayOfMonth(leapDay), Is.EqualTo(new DateTime(2024, 2, 1)));
			Assert.That(CommonHelper.GetLastDayOfMonth(leapDay), Is.EqualTo(new DateTime(2024, 2, 29, 23, 59, 59)));
			Assert.That(CommonHelper.GetFirstDayOfYear(leapDay), Is.EqualTo(new DateTime(2024, 1, 1)));
			Assert.That(CommonHelper.GetLastDayOfYear(leapDay), Is.EqualTo(new DateTime(2024, 12, 31, 23, 59, 59)));
			Assert.That(CommonHelper.GetDayEnd(leapDay), Is.EqualTo(new DateTime(2024, 2, 10, 23, 59, 59)));
		}
	}
}
