/*
 * Declares shared delegate signatures for events: a parameterless handler, and handlers that
 * receive a button (with or without a float), a float, a structure, a map or a list of maps.
 */
using System;
using System.Collections.Generic;

public delegate void EventHandler();

public delegate void EventHandlerMGUIButtonFloat(MGUIButton mgb, float f);
public delegate void EventHandlerMGUIButton(MGUIButton mgb);
public delegate void EventHandlerBaseStructure(BaseStructure s);
public delegate void EventHandlerVectorMap(VectorMap vm);
public delegate void EventHandlerFloat(float f);


public delegate void EventHandlerListVectorMap(List<VectorMap> vm);
