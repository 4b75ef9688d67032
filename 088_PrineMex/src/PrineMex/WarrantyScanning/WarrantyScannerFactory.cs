/*
 * Indexes the given warranty scanners by the manufacturer each reports, then returns the matching
 * scanner for a manufacturer, or null.
 */
using System.Collections.Generic;
using System.Linq;
using Ralvorix.WarrantyScanning;
using PrineMex.Interfaces;

namespace PrineMex.WarrantyScanning{
	
	public class WarrantyScannerFactory : IWarrantyScannerFactory
	{
		private readonly IDictionary<WarrantyManufacturer, IWarrantyScanner> _warrantyScanners;

		public WarrantyScannerFactory(IEnumerable<IWarrantyScanner> warrantyScanners)
		{
			// ToDictionary throws ArgumentException when two scanners report the same
			// manufacturer, so duplicates fail at construction.
			_warrantyScanners = warrantyScanners.ToDictionary(
				x => x.Manufacturer,
				x => x
			);
		}

		public IWarrantyScanner GetWarrantyScanner(WarrantyManufacturer manufacturer)
		{
			if (!_warrantyScanners.TryGetValue(manufacturer, out var warrantyScanner))
			{
				return null;
			}
			return warrantyScanner;
		}
	}
}
