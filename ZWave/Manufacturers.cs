/*
 * Turns a manufacturer id and four product numbers into a readable "vendor - product" string. The
 * static getProduct scans the static manufacturers array for a matching id and hands the four
 * numbers to that manufacturer's own getProduct, which walks its product list and compares all
 * four. Each manufacturer subclass fills its list in its constructor through putProduct, so the
 * catalog is built when the static array is initialized. An unknown id gives a fixed fallback
 * text.
 */
using System;
using System.Collections.Generic;

namespace ZWave
{
  /// <summary>
  /// Class for holding all the Manufacturer and products that in this library supports:
  /// 
  /// This class contains serveral private classes to identify the manufacturer and the product, getProduct.
  /// This are useful when checking for the support for the hardware.
  /// </summary>
  public class Manufacturers
  {
    /// <summary>
    /// Example: manufacturerId 0x8e with 1, 2, 1, 2 gives "Jalsarix - Binary Power Switch -
    /// European Cord Schuko V2". A known id with unmatched product numbers still returns the vendor
    /// name, followed by "Unknown product".
    /// </summary>
    public static string getProduct(int manufacturerId, int productTypeMajor, int productTypeMinor, int productIdMajor, int productIdMinor)
    {
      foreach (Manufacturer manufacturer in manufacturers)
      {
        // The enum value is cast to int so it can be compared with the plain int id the caller
        // passes; the first manufacturer with that id wins.
        if ((int)manufacturer.ManufacturerId == manufacturerId)
        {
          return manufacturer.Name + " - " + manufacturer.getProduct(productTypeMajor, productTypeMinor, productIdMajor, productIdMinor);
        }
      }
      return "Unknown Vendor, unknown product";
    }

    private class Product
    {
      public int ProductTypeMajor { get; private set; }

      public int ProductTypeMinor { get; private set; }

      public int ProductIdMajor { get; private set; }

      public int ProductIdMinor { get; private set; }

      public string Name { get; private set; }

      public Product(int productTypeMajor, int productTypeMinor, int productIdMajor, int productIdMinor, string name)
      {
        ProductTypeMajor = productTypeMajor;
        ProductTypeMinor = productTypeMinor;
        ProductIdMajor = productIdMajor;
        ProductIdMinor = productIdMinor;
        Name = name;
      }

      /// <summary>
      /// This is an overload taking four ints, not an override of object.Equals; a product matches
      /// only if all four numbers are equal.
      /// </summary>
      public bool Equals(int productTypeMajor, int productTypeMinor, int productIdMajor, int productIdMinor)
      {
        return ProductTypeMajor == productTypeMajor && ProductTypeMinor == productTypeMinor
          && ProductIdMajor == productIdMajor && ProductIdMinor == productIdMinor;
      }
    }

    private abstract class Manufacturer
    {
      public ManufacturerIds ManufacturerId { get; private set; }

      public string Name { get; private set; }

      /// <summary>
      /// Filled only through putProduct from subclass constructors and searched in insertion order,
      /// so if two entries share all four numbers the first one added is returned.
      /// </summary>
      private List<Product> products = new List<Product>();

      public Manufacturer(ManufacturerIds manufacturerId, string name)
      {
        ManufacturerId = manufacturerId;
        Name = name;
      }

      protected void putProduct(int productTypeMajor, int productTypeMinor, int productIdMajor, int productIdMinor, string name)
      {
        products.Add(new Product(productTypeMajor, productTypeMinor, productIdMajor, productIdMinor, name));
      }

      public string getProduct(int productTypeMajor, int productTypeMinor, int productIdMajor, int productIdMinor)
      {
        foreach (Product product in products)
        {
          if (product.Equals(productTypeMajor, productTypeMinor, productIdMajor, productIdMinor))
            return product.Name;
        }
        return "Unknown product";
      }
    }

    private class ManufacturerJalsarix : Manufacturer
    {
      /// <summary>
      /// Each product is four values in the order type major, type minor, id major, id minor. The
      /// two cord entries below differ only in id minor (1 and 2).
      /// </summary>
      private const int EMETER_PLUG_EURO_230_V1_PRODUCT_TYPE_MAJOR = 0x0001;
      private const int EMETER_PLUG_EURO_230_V1_PRODUCT_TYPE_MINOR = 0x0001;
      private const int EMETER_PLUG_EURO_230_V1_PRODUCT_ID_MAJOR = 0x0001;
      private const int EMETER_PLUG_EURO_230_V1_PRODUCT_ID_MINOR = 0x0001;

      private const int EMETER_CORD_EURO_230_V1_PRODUCT_TYPE_MAJOR = 0x0001;
      private const int EMETER_CORD_EURO_230_V1_PRODUCT_TYPE_MINOR = 0x0002;
      private const int EMETER_CORD_EURO_230_V1_PRODUCT_ID_MAJOR = 0x0001;
      private const int EMETER_CORD_EURO_230_V1_PRODUCT_ID_MINOR = 0x0001;
      private const int EMETER_CORD_EURO_230_V2_PRODUCT_TYPE_MAJOR = 0x0001;
      private const int EMETER_CORD_EURO_230_V2_PRODUCT_TYPE_MINOR = 0x0002;
      private const int EMETER_CORD_EURO_230_V2_PRODUCT_ID_MAJOR = 0x0001;
      private const int EMETER_CORD_EURO_230_V2_PRODUCT_ID_MINOR = 0x0002;

      public ManufacturerJalsarix() : base(ManufacturerIds.MANUFACTURER_JALSARIX, "Jalsarix")
      {
        putProduct(EMETER_PLUG_EURO_230_V1_PRODUCT_TYPE_MAJOR, EMETER_PLUG_EURO_230_V1_PRODUCT_TYPE_MINOR,
          EMETER_PLUG_EURO_230_V1_PRODUCT_ID_MAJOR, EMETER_PLUG_EURO_230_V1_PRODUCT_ID_MINOR, "Binary Power Switch - European Plug Schuko V1");
        putProduct(EMETER_CORD_EURO_230_V1_PRODUCT_TYPE_MAJOR, EMETER_CORD_EURO_230_V1_PRODUCT_TYPE_MINOR,
        EMETER_CORD_EURO_230_V1_PRODUCT_ID_MAJOR, EMETER_CORD_EURO_230_V1_PRODUCT_ID_MINOR, "Binary Power Switch - European Cord Schuko V1");
        putProduct(EMETER_CORD_EURO_230_V2_PRODUCT_TYPE_MAJOR, EMETER_CORD_EURO_230_V2_PRODUCT_TYPE_MINOR,
        EMETER_CORD_EURO_230_V2_PRODUCT_ID_MAJOR, EMETER_CORD_EURO_230_V2_PRODUCT_ID_MINOR, "Binary Power Switch - European Cord Schuko V2");
      }
    }

    /// <summary>
    /// The numeric value of each member is what getProduct compares against the caller's
    /// manufacturerId.
    /// </summary>
    public enum ManufacturerIds
    {
      MANUFACTURER_JALSARIX = 0x008e
    };

    /// <summary>
    /// Adding a vendor takes a subclass, an enum member and an instance here. The order of this
    /// array decides which entry wins if two share an id.
    /// </summary>
    private static Manufacturer[] manufacturers =
     {   
        new ManufacturerJalsarix()
      };
  }

}
