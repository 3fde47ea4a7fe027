/*
 * Holds one row pairing a Name with a Role, both strings.
 */
namespace EvtaNex.Common.Models
{
    public class ResultsSqlRole
    {
        public string Name { get; set; }
        public string Role { get; set; }
    }
}
