using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.BRABERO
{
	/// <summary>
	/// The software change business component that the applets create, load and save.
	/// </summary>
	public interface ISoftwareChange : IComponent
	{
		int SoftwareChangeKey { get; set; }
		Employee InitiatedBy { get; set; }
		DateTime InitiatedDateTime { get; set; }
		string ProductFamily { get; set; }
		Employee QABy { get; set; }
		DateTime QADateTime { get; set; }

		Result Create();
		Result UpdateSC();
	}
}
