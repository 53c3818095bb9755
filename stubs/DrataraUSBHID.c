/*
 * Stand-in for DrataraUSBHID.dll, the reader's USB HID library, which TelvoRix.loadDrataraLibrary
 * maps from lib/ beside the other two. Nothing in this project calls into it, and the simulated
 * reader of SelvaNex3.c needs no USB, so it exports nothing.
 */
