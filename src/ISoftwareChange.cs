using System;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;

namespace Welririx.BRABERO
{
	/// <summary>
	/// Key of a software change.
	/// </summary>
	public interface ISoftwareChangeBase
	{
		int SoftwareChangeKey { get; set; }
	}

	/// <summary>
	/// The software change business component that the applets create, load and save.
	/// </summary>
	public interface ISoftwareChange : IComponent, ISoftwareChangeBase
	{
		Employee InitiatedBy { get; set; }
		DateTime InitiatedDateTime { get; set; }
		string ProductFamily { get; set; }
		Employee QABy { get; set; }
		DateTime QADateTime { get; set; }

		Result Create();
		Result UpdateSC();
	}
}
