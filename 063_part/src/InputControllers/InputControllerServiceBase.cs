using System;
using System.Collections.Generic;

/// <summary>
/// Finds the input controllers of one kind on this machine; the program creates the services the
/// plug-in registered and asks each for its controllers, which it disposes when it is done.
/// </summary>
public abstract class InputControllerServiceBase
{
    public abstract List<InputControllerBase> FindControllers();
}
