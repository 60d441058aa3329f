/*
 * Decides whether a PTZ command can run on a device with given capabilities. Each of the nine
 * rules pairs one command type with the capability flag or direction set it needs.
 * IsPtzCommandSupported returns true when any rule matches. A command whose type matches no rule
 * is reported unsupported.
 */
using System.Linq;
using Gardalor.IpDevices.Commands;
using Gardalor.IpDevices.PTZ;

static class PtzCommandSupport
{
    /// <summary>
    /// The is tests also match subclasses, so a derived command is judged by its base type's rule.
    /// The move rules accept any direction set other than MoveDirection.None; for example, a camera
    /// with only one step direction still supports MovePtzCommand.
    /// </summary>
    private static readonly ReallyCanExecuteDelegate[] ReallyCanExecuteDelegates =
    {
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is GoHomePtzCommand && ptzCapabilities.HomePositionSupports,
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is MovePtzCommand && ptzCapabilities.SupportedStepMoveDirections != MoveDirection.None,
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is ZoomPtzCommand && ptzCapabilities.ZoomSupports,
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is StartMovePtzCommand && ptzCapabilities.SupportedContiniousMoveDirections != MoveDirection.None,
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is StartZoomPtzCommand && ptzCapabilities.ContiniousZoomSupports,
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is MoveToPtzCommand && ptzCapabilities.MoveToSupports,
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is ShowRectPtzCommand && ptzCapabilities.AreaZoomSupports,
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is SetAutoFoucsPtzCommand && ptzCapabilities.AutoFocusSupports,
        (PtzCommand command, PtzCapabilities ptzCapabilities) => 
            command is StartChangeFocusPtzCommand && ptzCapabilities.ContiniousFocusSupports
    };

    public static bool IsPtzCommandSupported(PtzCommand command, PtzCapabilities ptzCapabilities)
    {
        // Any stops at the first rule that returns true, so the order of the rules does not change
        // the result.
        return ReallyCanExecuteDelegates.Any(reallyCanExecuteDelegate => reallyCanExecuteDelegate(command, ptzCapabilities));
    }

    private delegate bool ReallyCanExecuteDelegate(PtzCommand command, PtzCapabilities ptzCapabilities);
}
