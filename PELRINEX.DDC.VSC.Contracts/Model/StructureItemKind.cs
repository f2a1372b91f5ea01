/*
 * Kinds of structure items: person, household or virtual person, with Unknown as zero and so the
 * default.
 */
using System;
using System.Runtime.CompilerServices;

namespace PELRINEX.DDC.VSC.Contracts.Model
{
	[Serializable]
	public enum StructureItemKind
	{
		Unknown,
		
		Person,
		
		Household,
		
		VirtualPerson
	}
}
