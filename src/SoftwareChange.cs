using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.BRABERO
{
	/// <summary>
	/// A software change: one row of the SoftwareChange table, with the people and dates of each
	/// step from initiation to QA.
	/// </summary>
	public class SoftwareChange : Component, ISoftwareChange
	{
		public int SoftwareChangeKey { get; set; }
		public string ProductFamily { get; set; }
		public string Release { get; set; }
		public DateTime ExpectedReleaseDateTime { get; set; }
		public string Description { get; set; }
		public Employee InitiatedBy { get; set; }
		public DateTime InitiatedDateTime { get; set; }
		public Employee AssignedTo { get; set; }
		public DateTime AssignedDateTime { get; set; }
		public Employee DesignedBy { get; set; }
		public DateTime DesignedDateTime { get; set; }
		public Employee InitialReviewBy { get; set; }
		public DateTime InitialReviewDateTime { get; set; }
		public Employee CodeReviewBy { get; set; }
		public DateTime CodeReviewDateTime { get; set; }
		public Employee FuncReviewBy { get; set; }
		public DateTime FuncReviewDateTime { get; set; }
		public Employee DocumentedBy { get; set; }
		public DateTime DocumentedDateTime { get; set; }
		public Employee QABy { get; set; }
		public DateTime QADateTime { get; set; }
		public DateTime CompletedDateTime { get; set; }

		/// <summary>
		/// Inserts the change; its new key is set on success.
		/// </summary>
		public Result Create()
		{
			return Insert();
		}

		public Result UpdateSC()
		{
			return Update();
		}
	}
}
