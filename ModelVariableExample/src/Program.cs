/*
 * Shows CModelVariableDictionary's behavior on two entries, printing the count and names after
 * each change.
 */
using System;
using LibraryModelVariable;
using LibraryModelVariableDictionary;

namespace ModelVariableExample
{
    /// <summary>
    /// Keeps model variables by key: adds, replaces, removes and looks them up, printing each result.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            CModelVariableDictionary variables = new CModelVariableDictionary();
            variables.Add("x1", new CModelVariable { Name = "recall1", Label = "Recall, first trial" });
            variables.Add("x2", new CModelVariable { Name = "recall2", Label = "Recall, second trial" });
            Console.WriteLine("added x1, x2: count " + variables.Count + ", x1 is " + variables["x1"].Name);
            // Assigning through the indexer to an existing key replaces its entry, where Add would
            // throw.
            variables["x1"] = new CModelVariable { Name = "place1", Label = "Place, first trial" };
            Console.WriteLine("replaced x1: x1 is " + variables["x1"].Name + " (" + variables["x1"].Label + ")");
            variables.Remove("x2");
            // Prints count 1 and False, as only x1 remains.
            Console.WriteLine("removed x2: count " + variables.Count + ", contains x2: " + variables.Contains("x2"));
            // A missing key reads as null rather than throwing.
            Console.WriteLine("absent key x9 gives null: " + (variables["x9"] == null));
        }
    }
}
