This is a marker file of a precompiled page; its class is in web/bin.
