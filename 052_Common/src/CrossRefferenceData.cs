using Gardalor;
using Gardalor.Analysis;
using Gardalor.Archiving;
using System;


class TrackedFramePart : IMotionObject
{
    private readonly FramePartWithReqId _framePart;
    public Guid Id() => _framePart.Link.id;
    public Guid SourceId() => _framePart.Link.srcid;
    public DateTime Timestamp() => _framePart.Link.timestmp;
    public TrackedObjectFrame MotionObjectFrame => _framePart.MotionObjectFrame;
    public System.Windows.Rect Position() => _framePart.Link.position;
    public FramePartLink Link() => _framePart.Link;
    public FramePartWithReqId WrappedPart => _framePart;
    internal TrackedFramePart(FramePartWithReqId framePart)
    {
        _framePart = framePart;
    }

    internal static FramePartWithReqId GetFramePart(IMotionObject motionObject)
    {
        // Only wrappers created by this class can be unwrapped; any other IMotionObject
        // implementation is rejected.
        if(!(motionObject is TrackedFramePart part))
        {
            throw new GardalorException("invalid type of motion object for cross camera tracking function");
        }

        return part.WrappedPart;
    }
}

/// <summary>
/// That structure describes any data association between the object and search query item. It is important:
/// the object means a specific object (motion object) obtained from video file, NOT a class in programming.
/// </summary>
class TrackedObjectLabel : _iSOCm8w9nlal89rAknUf20N2cir
{
    private readonly MotionObjectIndex _motionObject;
    private readonly double _colorDistance;
    private readonly string _groupLabel;

    /// <summary>
    /// Index of the motion object (i.e. result candidate returned from the function).
    /// </summary>
    public MotionObjectIndex MotionObject() => _motionObject;

    /// <summary>
    /// Visual distance between the search query item and the object.
    /// </summary>
    public double ColorDistance() => _colorDistance;

    /// <summary>
    /// Text describing group the motion object belongs to if found.
    /// </summary>
    public string GroupLabel() => _groupLabel;

    internal TrackedObjectLabel(FramePartWithReqId framePart)
    {
        _motionObject = _RK4RDzxB8LDEgzUNRcobilibjzoA._CRA6aMfcGWX2NqEUzy03L6upjFP()._X3jq04OB9ItMW2ADw8XspzY2yvk(framePart.Link.index);
        _colorDistance = framePart.Link.ColorDistance;

        // A link with no group gets an empty label instead of a text with an empty id.
        if (framePart.Link.GroupId == Guid.Empty)
        {
            _groupLabel = string.Empty;
        }
        else
        {
            // The label reads as member number over member count, then the group id, with the link
            // id on a second line.
            _groupLabel = framePart.Link.GroupMemberNumber + "/" + framePart.Link.GroupMemberCount + ": " + framePart.Link.GroupId + Environment.NewLine + framePart.Link.id;
        }
    }
}
