/*
 * Selects the system database (0) or a company database (1).
 */
namespace EvtaNex
{
    public enum DatabaseType
    {
        System,
        Company
    }
}
