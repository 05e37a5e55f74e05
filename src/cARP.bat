arp -d *
