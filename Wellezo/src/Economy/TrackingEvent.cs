/*
 * Abstract base for tracking events, with an event type, an identifier, extra data and a
 * classification. Subclasses must supply ToDictionary and AddEventToQueue. The properties can only
 * be set, so the stored values are visible just to TrackingEvent's own code.
 */
using System;
using System.Collections.Generic;

namespace Economy
{
  public abstract class TrackingEvent
  {
    private EventType eventType;
    private string eventIdentifier;
    private Dictionary<string, object> xData;
    private EventClassification classification;
    
    /// <summary>
    /// Takes a creation time, which no field here stores.
    /// </summary>
    public TrackingEvent(EventType eventType, string eventIdentifier, Dictionary<string, object> xData, EventClassification eventClassification, DateTime creationTime)
    {
      this.eventType = eventType;
      this.eventIdentifier = eventIdentifier;
      this.xData = xData;
      this.classification = eventClassification;
    }
    
    /// <summary>
    /// The key the event queues keep the event under: its identifier.
    /// </summary>
    public string eventCode
    {
      get { return this.eventIdentifier; }
    }

    public EventType EventType { set { eventType = value; } }
    
    public string EventIdentifier { set { eventIdentifier = value; } }
    
    public Dictionary<string, object> XData { set { xData = value; } }
    
    public EventClassification Classification { set { classification = value; } }
    
    public abstract Dictionary<string, object> ToDictionary();
    
    public abstract void AddEventToQueue();
  }
}
