/*
 * Declares a key-press callback that can mark the input as handled by reference.
 */
namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command
{
    public delegate void KeyPress(object param, ref bool handled, object cmdParm, int selLength);
}
