// Stand-in for the Regent system's web service (another system, not served by any registry):
// answers from its own data file of store machines, Regent/CustomerMachine.txt in the program folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace Regent.Generic
{
    public class WebServiceRegentGeneric
    {
        /// <summary>The POS machine numbers of a store; empty when it has none.</summary>
        public string[] GetCustomerMachineList(string customerID)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Regent", "CustomerMachine.txt");
            List<string> machines = new List<string>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 2 && parts[0].Trim() == customerID) machines.Add(parts[1].Trim());
            }
            return machines.ToArray();
        }
    }
}
