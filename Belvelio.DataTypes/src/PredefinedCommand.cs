/*
 * Pairs a named command string with a PredefinedCommandTypeEnum kind.
 */
namespace Belvelio.DataTypes;

public class PredefinedCommand
{
    public string Name { get; set; }

    public string Command { get; set; }

    public PredefinedCommandTypeEnum CommandType { get; set; }
}
