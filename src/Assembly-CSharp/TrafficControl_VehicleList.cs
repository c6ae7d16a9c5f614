/*
 * Keeps vehicles in the order they were added, appending each one at the tail of a linked list.
 */
using System.Collections.Generic;

public class TrafficControl_VehicleList {
  // ATTRIBUTES ================================
  private LinkedList<TrafficControl_Vehicle>   _list;

  // METHODS ===================================
  // constructor -------------------------------
  public TrafficControl_VehicleList () {
    _list = new LinkedList<TrafficControl_Vehicle>();
  }

  // public methods ----------------------------
  public int Count {
    get {
      return _list.Count;
    }
  }
  public TrafficControl_Vehicle Last {
    get {
      // Throws a NullReferenceException when the list is empty, because LinkedList.Last is then
      // null.
      return _list.Last.Value;
    }
  }

  public void Add (TrafficControl_Vehicle vehicle) {
    _list.AddLast (vehicle);
  }
  public void Remove (TrafficControl_Vehicle vehicle) {
    // Removes only the first occurrence. The result is ignored when the vehicle is not there.
    _list.Remove (vehicle);
  }

}
