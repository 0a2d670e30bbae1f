/*
 * Checks that the indexer replaces, Remove deletes, a missing key reads as null, and Add of an
 * existing key throws ArgumentException.
 */
using System;
using LibraryModelVariable;
using LibraryModelVariableDictionary;
using NUnit.Framework;

namespace Tester
{
	[TestFixture]
	public class TestModelVariableDictionary
	{
		[Test]
		public void KeepsVariablesByKey()
		{
			CModelVariableDictionary variables = new CModelVariableDictionary();
			variables.Add("x1", new CModelVariable { Name = "recall1" });
			variables["x1"] = new CModelVariable { Name = "place1" };
			Assert.AreEqual("place1", variables["x1"].Name);
			Assert.IsTrue(variables.Contains("x1"));
			variables.Remove("x1");
			Assert.IsFalse(variables.Contains("x1"));
			// After Remove, the indexer returns null instead of throwing.
			Assert.IsNull(variables["x1"]);
		}

		[Test]
		public void AddingAnExistingKeyThrows()
		{
			CModelVariableDictionary variables = new CModelVariableDictionary();
			variables.Add("x1", new CModelVariable());
			Assert.Throws<ArgumentException>(() => variables.Add("x1", new CModelVariable()));
		}
	}
}
