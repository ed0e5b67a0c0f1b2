/*
 * A collection of multiviewer configurations that adds removal by ID, update, lookup by ID, by
 * name or by frame and output pair, and predicate filtering into a list.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Data.Multiviewer;

namespace Calrevel.Multiviewer
{
	public interface IMultiviewerList : ICollection<MultiviewerConfigData>
	{
		void Remove(int id);
		void Update(MultiviewerConfigData config);

		MultiviewerConfigData GetById(int id);
		MultiviewerConfigData GetByName(string name);
		MultiviewerConfigData GetByOutputId(int frameId, int outputId);

		IList<MultiviewerConfigData> GetAllThatMatch(Predicate<MultiviewerConfigData> match);
	}
}
