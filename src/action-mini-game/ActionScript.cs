/*
 * Plain data: an ActionGroup pairs a list of named ActionSteps with a resultAction string.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionGroup
{
    public List<ActionStep> steps = new List<ActionStep>();
    public string resultAction = string.Empty;
}

public class ActionStep
{
    public string name;
    public string correctPosition;
}
