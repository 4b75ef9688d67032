// The product's enumerations for the pages' scripts: the main master loads this file, and no page's script reads a member of it.
